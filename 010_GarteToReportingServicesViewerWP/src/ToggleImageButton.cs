using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    ///   Toggle button with images for the checked and unchecked states
    /// </summary>
    public class ToggleImageButton : ToggleButton
    {
        /// <summary>
        /// Two states only, one for each image.
        /// </summary>
        public ToggleImageButton()
        {
            // With three states off, IsChecked is only ever true or false.
            IsThreeState = false;
        }

        #region ActiveImage Dependency property

        /// <summary>
        ///   Identifieds the <see cref="ToggleImageButton.ActiveImage">ActiveImage</see> dependency property.
        /// </summary>
        public static readonly DependencyProperty ActiveImageProperty =
            DependencyProperty.Register("ActiveImage",
                typeof(BitmapImage),
                typeof(ToggleImageButton),
                null);

        /// <summary>
        ///   Gets or sets the path to an the image for ToggleImageButton
        /// when IsChecked property set to true.
        /// </summary>
        public BitmapImage ActiveImage
        {
            // The checked image can be set directly or built from ActiveImageSource.
            get { return (BitmapImage)GetValue(ActiveImageProperty); }
            set { SetValue(ActiveImageProperty, value); }
        }
        #endregion

        #region ActiveImageSource Dependency Property

        /// <summary>
        ///   Identifieds the <see cref="ToggleImageButton.ActiveImageSource">ActiveImageSource</see> dependency property.
        /// </summary>
        public static readonly DependencyProperty ActiveImageSourceProperty =
            DependencyProperty.Register("ActiveImageSource",
                typeof(string),
                typeof(ToggleImageButton),
                new PropertyMetadata((o, e) => (o as ToggleImageButton).OnActiveImageSourcePropertyChanged()));

        /// <summary>
        ///   Gets or sets the path to an the image for ToggleImageButton
        /// when IsChecked property set to true.
        /// </summary>
        public string ActiveImageSource
        {
            get { return (string)GetValue(ActiveImageSourceProperty); }
            set { SetValue(ActiveImageSourceProperty, value); }
        }

        /// <summary>
        /// Runs on every change of ActiveImageSource and replaces any ActiveImage set earlier.
        /// </summary>
        private void OnActiveImageSourcePropertyChanged()
        {
            // The path is always parsed as relative, such as "Images/on.png". An absolute URI
            // string makes the Uri constructor throw.
            ActiveImage = new BitmapImage(new Uri(ActiveImageSource, UriKind.Relative));
        }
        #endregion

        #region NotActiveImage Dependency property

        /// <summary>
        ///   Identifieds the <see cref="ToggleImageButton.NotActiveImage">NotActiveImage</see> dependency property.
        /// </summary>
        public static readonly DependencyProperty NotActiveImageProperty =
            DependencyProperty.Register("NotActiveImage",
                typeof(BitmapImage),
                typeof(ToggleImageButton),
                null);

        /// <summary>
        ///   Gets or sets the path to an the image for ToggleImageButton
        /// when IsChecked property set to false.
        /// </summary>
        public BitmapImage NotActiveImage
        {
            // The unchecked counterpart of ActiveImage. It can be set directly or built from
            // NotActiveImageSource.
            get { return (BitmapImage)GetValue(NotActiveImageProperty); }
            set { SetValue(NotActiveImageProperty, value); }
        }
        #endregion

        #region NotActiveImageSource Dependency Property

        /// <summary>
        ///   Identifieds the <see cref="ToggleImageButton.NotActiveImageSource">NotActiveImageSource</see> dependency property.
        /// </summary>
        public static readonly DependencyProperty NotActiveImageSourceProperty =
            DependencyProperty.Register("NotActiveImageSource", typeof(string),
                typeof(ToggleImageButton),
                 new PropertyMetadata((o, e) => (o as ToggleImageButton).OnNotActiveImageSourcePropertyChanged()));

        /// <summary>
        ///   Gets or sets the path to an the image for ToggleImageButton
        /// when IsChecked property set to false.
        /// </summary>
        public string NotActiveImageSource
        {
            get { return (string)GetValue(NotActiveImageSourceProperty); }
            set { SetValue(NotActiveImageSourceProperty, value); }
        }

        /// <summary>
        /// Runs on every change of NotActiveImageSource and replaces any NotActiveImage set
        /// earlier.
        /// </summary>
        private void OnNotActiveImageSourcePropertyChanged()
        {
            // Same rule as for the checked image: the path must be relative.
            NotActiveImage = new BitmapImage(new Uri(NotActiveImageSource, UriKind.Relative));
        }
        #endregion
    }
}
