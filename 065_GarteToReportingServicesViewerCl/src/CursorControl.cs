/*
 * Lookless control whose template is expected to draw a cursor image. It exposes the image, a
 * pressed flag and two centre coordinates as dependency properties for that template to bind. The
 * default style is found through its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class Cursor : Control
    {
        /// <summary>
        /// Defaults to false until a caller sets it.
        /// </summary>
        public static DependencyProperty IsCursorMouseDownProperty =
           DependencyProperty.Register("IsCursorMouseDown", typeof(bool), typeof(Cursor), new PropertyMetadata(false));

        /// <summary>
        /// Registered with null metadata, so the image is null until set.
        /// </summary>
        public static DependencyProperty CursorImageSourceProperty =
          DependencyProperty.Register("CursorImageSource", typeof(ImageSource), typeof(Cursor), null);

        /// <summary>
        /// Both centre coordinates default to 0.5.
        /// </summary>
        public static DependencyProperty CenterPointXProperty =
          DependencyProperty.Register("CenterPointX", typeof(double), typeof(Cursor), new PropertyMetadata(0.5));

        public static DependencyProperty CenterPointYProperty =
          DependencyProperty.Register("CenterPointY", typeof(double), typeof(Cursor), new PropertyMetadata(0.5));

        public bool IsCursorMouseDown
        {
            get { return (bool)GetValue(IsCursorMouseDownProperty); }
            set { SetValue(IsCursorMouseDownProperty, value); }
        }

        public ImageSource CursorImageSource
        {
            get { return (ImageSource)GetValue(CursorImageSourceProperty); }
            set { SetValue(CursorImageSourceProperty, value); }
        }

        public double CenterPointX
        {
            get { return (double)GetValue(CenterPointXProperty); }
            set { SetValue(CenterPointXProperty, value); }
        }

        public double CenterPointY
        {
            get { return (double)GetValue(CenterPointYProperty); }
            set { SetValue(CenterPointYProperty, value); }
        }

        public Cursor()
        {
            // Selects the default style keyed on this type, which supplies the template that uses
            // these properties.
            this.DefaultStyleKey = typeof(Cursor);
        }
    }
}
