/*
 * Declares a templated control whose look comes from the style keyed to its own type. It exposes a
 * cursor image, a center point and a mouse-down flag as dependency properties that a template or
 * code can bind to and set. The class itself never reads these values; it only stores them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class Cursor: Control
    {
        /// <summary>
        /// Defaults to false, so every Cursor starts unpressed until code sets it.
        /// </summary>
        public static DependencyProperty IsCursorMouseDownProperty = DependencyProperty.Register("IsCursorMouseDown", typeof(bool), typeof(Cursor), new PropertyMetadata(false));
        /// <summary>
        /// Both center coordinates default to 0.5 rather than 0, so an unset center lies halfway
        /// along each axis.
        /// </summary>
        public static DependencyProperty CenterPointXProperty = DependencyProperty.Register("CenterPointX", typeof(double), typeof(Cursor), new PropertyMetadata(0.5));
        /// <summary>
        /// Registered with null metadata, so the image has no default and reads null until it is
        /// assigned.
        /// </summary>
        public static DependencyProperty CursorImageSourceProperty = DependencyProperty.Register("CursorImageSource", typeof(ImageSource), typeof(Cursor), null);
        public static DependencyProperty CenterPointYProperty = DependencyProperty.Register("CenterPointY", typeof(double), typeof(Cursor), new PropertyMetadata(0.5));

        public bool IsCursorMouseDown
        {
            get { return (bool)GetValue(IsCursorMouseDownProperty); }
            set { SetValue(IsCursorMouseDownProperty, value); }
        }

        public double CenterPointX
        {
            get { return (double)GetValue(CenterPointXProperty); }
            set { SetValue(CenterPointXProperty, value); }
        }

        public ImageSource CursorImageSource
        {
            get { return (ImageSource)GetValue(CursorImageSourceProperty); }
            set { SetValue(CursorImageSourceProperty, value); }
        }

        public double CenterPointY
        {
            get { return (double)GetValue(CenterPointYProperty); }
            set { SetValue(CenterPointYProperty, value); }
        }


        public Cursor()
        {
            // Makes the themed style keyed by Cursor supply this control's template; without it
            // the control has no visual template.
            DefaultStyleKey = typeof(Cursor); 
        }
    }
}
