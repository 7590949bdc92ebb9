/*
 * Defines a XAML control that holds four brushes as dependency properties, each defaulting to
 * null, so styles, bindings and animations can set them. The class adds no drawing or input logic
 * itself, and any template applied to it can read these brushes through template bindings.
 */
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace GarteTo.Controls
{
    public class RadialObject : Control
    {
        /// <summary>
        /// The registered name must match the CLR wrapper's name for XAML and bindings to resolve
        /// it, and a null default means nothing is painted until a brush is supplied.
        /// </summary>
        public static readonly DependencyProperty BodyBrushProperty = DependencyProperty.Register("BodyBrush", typeof(Brush), typeof(RadialObject), new PropertyMetadata(null));
        public static readonly DependencyProperty RingBackgroundBrushProperty = DependencyProperty.Register("RingBackgroundBrush", typeof(Brush), typeof(RadialObject), new PropertyMetadata(null));
        public static readonly DependencyProperty RingActiveBrushProperty = DependencyProperty.Register("RingActiveBrush", typeof(Brush), typeof(RadialObject), new PropertyMetadata(null));
        public static readonly DependencyProperty RingHoverBrushProperty = DependencyProperty.Register("RingHoverBrush", typeof(Brush), typeof(RadialObject), new PropertyMetadata(null));

        /// <summary>
        /// Wrappers only forward to GetValue and SetValue, because XAML may set the value directly
        /// and skip extra setter logic.
        /// </summary>
        public Brush BodyBrush
        {
            get
            {
                return (Brush)GetValue(BodyBrushProperty);
            }
            set
            {
                SetValue(BodyBrushProperty, value);
            }
        }

        public Brush RingBackgroundBrush
        {
            get
            {
                return (Brush)GetValue(RingBackgroundBrushProperty);
            }
            set
            {
                SetValue(RingBackgroundBrushProperty, value);
            }
        }

        public Brush RingActiveBrush
        {
            get
            {
                return (Brush)GetValue(RingActiveBrushProperty);
            }
            set
            {
                SetValue(RingActiveBrushProperty, value);
            }
        }

        /// <summary>
        /// The hover brush follows the same pattern, with no pointer handling here to switch it on.
        /// </summary>
        public Brush RingHoverBrush
        {
            get
            {
                return (Brush)GetValue(RingHoverBrushProperty);
            }
            set
            {
                SetValue(RingHoverBrushProperty, value);
            }
        }
    }
}
