/*
 * Defines a templated control that exposes an image, a center point and a mouse-held flag as
 * dependency properties. It has no behaviour of its own. Its look comes from the default style
 * keyed to its type, and other code drives it by setting these properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GarteTo.Reporting.WPF
{
    public class Cursor : Control
    {
        public bool IsCursorMouseDown
        {
            get { return (bool)GetValue(IsCursorMouseDownProperty); }
            set { SetValue(IsCursorMouseDownProperty, value); }
        }

        /// <summary>
        /// Defaults to false. Because it is a dependency property, styles and bindings can react
        /// when it changes.
        /// </summary>
        public static DependencyProperty IsCursorMouseDownProperty =
            DependencyProperty.Register("IsCursorMouseDown", typeof(bool), typeof(Cursor), new PropertyMetadata(false));

        public double CenterPointX
        {
            get { return (double)GetValue(CenterPointXProperty); }
            set { SetValue(CenterPointXProperty, value); }
        }

        /// <summary>
        /// Defaults to 0.5, as does CenterPointY, rather than the usual 0 for a double.
        /// </summary>
        public static DependencyProperty CenterPointXProperty =
            DependencyProperty.Register("CenterPointX", typeof(double), typeof(Cursor), new PropertyMetadata(0.5));

        public ImageSource CursorImageSource
        {
            get { return (ImageSource)GetValue(CursorImageSourceProperty); }
            set { SetValue(CursorImageSourceProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so the image stays null until something assigns it.
        /// </summary>
        public static DependencyProperty CursorImageSourceProperty =
            DependencyProperty.Register("CursorImageSource", typeof(ImageSource), typeof(Cursor));

        public double CenterPointY
        {
            get { return (double)GetValue(CenterPointYProperty); }
            set { SetValue(CenterPointYProperty, value); }
        }

        public static DependencyProperty CenterPointYProperty =
            DependencyProperty.Register("CenterPointY", typeof(double), typeof(Cursor), new PropertyMetadata(0.5));

        public Cursor()
        {
            // Makes WPF resolve the style registered for Cursor instead of Control's, and that
            // style is where the template comes from.
            this.DefaultStyleKey = typeof(Cursor);
        }
    }
}
