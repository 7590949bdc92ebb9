/*
 * A two-state toggle button with an active and a not-active image, each settable either as a
 * BitmapImage or as a relative path string. The string setters build the matching BitmapImage and
 * then store the path, so setting a path through the property keeps both values in step. A
 * SetValue call or a binding on a path property goes around that setter and leaves the image
 * unchanged.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class ToggleImageButton : ToggleButton 
    {
        public static readonly DependencyProperty ActiveImageProperty = DependencyProperty.Register("ActiveImage", typeof(BitmapImage), typeof(ToggleImageButton), null);
        public static readonly DependencyProperty ActiveImageSourceProperty = DependencyProperty.Register("ActiveImageSource", typeof(string), typeof(ToggleImageButton), null);
        public static readonly DependencyProperty NotActiveImageProperty = DependencyProperty.Register("NotActiveImage", typeof(BitmapImage), typeof(ToggleImageButton), null);
        public static readonly DependencyProperty NotActiveImageSourceProperty = DependencyProperty.Register("NotActiveImageSource", typeof(string), typeof(ToggleImageButton), null);

        public ToggleImageButton()
        {
			// With IsThreeState false, clicks only cycle IsChecked between true and false, never
			// null.
			IsThreeState = false;
        }

        public BitmapImage ActiveImage
        {
            get { return (BitmapImage)GetValue(ActiveImageProperty); }
            set { SetValue(ActiveImageProperty, value); }
        }

        public string ActiveImageSource
        {
            get { return (string)GetValue(ActiveImageSourceProperty); }
            set
            {
                // The Uri constructor throws on a null path. Because the image is built first, a
                // failing path stores neither value.
                ActiveImage = new BitmapImage(new Uri(value, UriKind.Relative));
                SetValue(ActiveImageSourceProperty, value);
            }
        }

        public BitmapImage NotActiveImage
        {
            get { return (BitmapImage)GetValue(NotActiveImageProperty); }
            set { SetValue(NotActiveImageProperty, value); }
        }

        public string NotActiveImageSource
        {
            get { return (string)GetValue(NotActiveImageSourceProperty); }
            set
            {
                // The same build-then-store order as ActiveImageSource applies here.
                NotActiveImage = new BitmapImage(new Uri(value, UriKind.Relative));
                SetValue(NotActiveImageSourceProperty, value);
            }
        }
    }
}
