/*
 * Two-state toggle button that carries an active image and a not-active image for its template to
 * bind to. Each image can be set directly or through a relative path string. A change to a path
 * property builds a BitmapImage from that string and stores it in the matching image property, so
 * setting the path is enough to update the picture.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;

namespace GarteTo.Reporting.WPF.Controls
{
    public class ToggleImageButton : ToggleButton
    {
        public ToggleImageButton()
        {
            // Keeps the button to checked and unchecked, with no indeterminate state.
            IsThreeState = false;
        }

        public BitmapImage ActiveImage
        {
            get { return (BitmapImage)GetValue(ActiveImageProperty); }
            set { SetValue(ActiveImageProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so it stays null until an image or a path is set.
        /// </summary>
        public static readonly DependencyProperty ActiveImageProperty =
            DependencyProperty.Register("ActiveImage", typeof(BitmapImage), typeof(ToggleImageButton), null);


        public String ActiveImageSource
        {
            get { return (String)GetValue(ActiveImageSourceProperty); }
            set { SetValue(ActiveImageSourceProperty, value); }
        }

        public static readonly DependencyProperty ActiveImageSourceProperty =
            DependencyProperty.Register("ActiveImageSource", typeof(String), typeof(ToggleImageButton),
            new PropertyMetadata(new PropertyChangedCallback(ActiveImageChanged)));


        /// <summary>
        /// Runs on every change of ActiveImageSource; the new string is read as a relative URI and
        /// a fresh BitmapImage replaces the previous ActiveImage.
        /// </summary>
        private static void ActiveImageChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var element = sender as ToggleImageButton;
            element.ActiveImage = new BitmapImage(new Uri((String)e.NewValue, UriKind.Relative));
        }

        public BitmapImage NotActiveImage
        {
            get { return (BitmapImage)GetValue(NotActiveImageProperty); }
            set { SetValue(NotActiveImageProperty, value); }
        }

        public static readonly DependencyProperty NotActiveImageProperty =
            DependencyProperty.Register("NotActiveImage", typeof(BitmapImage), typeof(ToggleImageButton), null);


        public String NotActiveImageSource
        {
            get { return (String)GetValue(NotActiveImageSourceProperty); }
            set
            {
                // Builds the image in the setter too; a binding or a direct SetValue bypasses this
                // setter and relies on NotActiveImageChanged instead.
                NotActiveImage = new BitmapImage(new Uri(value, UriKind.Relative));
                SetValue(NotActiveImageSourceProperty, value);
            }
        }

        public static readonly DependencyProperty NotActiveImageSourceProperty =
            DependencyProperty.Register("NotActiveImageSource", typeof(String), typeof(ToggleImageButton),
            new PropertyMetadata(new PropertyChangedCallback(NotActiveImageChanged)));


        /// <summary>
        /// Mirror of ActiveImageChanged for the not-active image, run whenever NotActiveImageSource
        /// changes.
        /// </summary>
        private static void NotActiveImageChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var element = sender as ToggleImageButton;
            element.NotActiveImage = new BitmapImage(new Uri((String)e.NewValue, UriKind.Relative));
        }
    }
}
