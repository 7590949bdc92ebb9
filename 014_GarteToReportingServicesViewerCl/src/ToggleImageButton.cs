/*
 * Toggle button carrying two bitmaps, one for the active and one for the not-active state, which
 * the class exposes but never reads itself. Each bitmap can be assigned directly or through a
 * string property holding a relative path. The string's CLR setter and its change callback both
 * turn the path into a BitmapImage, so the image follows the path whether it is set from code,
 * XAML or a binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class ToggleImageButton : ToggleButton
    {
        public static readonly DependencyProperty ActiveImageProperty = DependencyProperty.Register("ActiveImage", typeof (BitmapImage), typeof (ToggleImageButton), null);
        /// <summary>
        /// The change callbacks run only when the stored string actually changes, and they ignore
        /// null, so clearing a path keeps the last image.
        /// </summary>
        public static readonly DependencyProperty ActiveImageSourceProperty = DependencyProperty.Register("ActiveImageSource", typeof (string), typeof (ToggleImageButton), new PropertyMetadata(null, OnActiveImageSourceChanged));
        public static readonly DependencyProperty NotActiveImageProperty = DependencyProperty.Register("NotActiveImage", typeof (BitmapImage), typeof (ToggleImageButton), null);
        public static readonly DependencyProperty NotActiveImageSourceProperty = DependencyProperty.Register("NotActiveImageSource", typeof (string), typeof (ToggleImageButton), new PropertyMetadata(null, OnNotActiveImageSourceChanged));
        
        public ToggleImageButton()
        {
            // With three-state off, clicking cycles IsChecked between true and false only.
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
                // The image is built before the string is stored, so a value the Uri constructor
                // rejects, such as null or an absolute address, leaves both unchanged. A binding
                // or SetValue on the property bypasses this setter; the change callback builds the image.
                ActiveImage = new BitmapImage(new Uri(value, UriKind.Relative));
                // When the path differs from the stored one, this store fires
                // OnActiveImageSourceChanged, which builds a second BitmapImage for the same path
                // and replaces the one assigned just above.
                SetValue(ActiveImageSourceProperty, value);
            }
        }

        private static void OnActiveImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            string source = e.NewValue as string;
            if (source != null)
            {
                ((ToggleImageButton)d).ActiveImage = new BitmapImage(new Uri(source, UriKind.Relative));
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
                // Mirrors ActiveImageSource: the image is built before the path is stored, and a
                // changed path makes OnNotActiveImageSourceChanged build it again.
                NotActiveImage = new BitmapImage(new Uri(value, UriKind.Relative));
                SetValue(NotActiveImageSourceProperty, value);
            }
        }

        private static void OnNotActiveImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            string source = e.NewValue as string;
            if (source != null)
            {
                ((ToggleImageButton)d).NotActiveImage = new BitmapImage(new Uri(source, UriKind.Relative));
            }
        }
    }
}
