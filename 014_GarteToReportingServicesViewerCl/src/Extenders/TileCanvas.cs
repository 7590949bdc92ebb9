/*
 * Fills a Canvas with Image children that show one bitmap, laid out according to the repeat mode.
 * Setting Source adds a hidden probe Image so the bitmap loads. Once the probe's Loaded fires,
 * Rebuild clears the children and lays out tiles from the real pixel size. After that, a layout
 * pass that changes the canvas size, or a Source set through the CLR setter, rebuilds again, and
 * so does any change of the repeat mode. If the bitmap fails to load, red error text is added in
 * place of the tiles.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.Client.Extenders
{
    public class TileCanvas : Canvas
    {
        /// <summary>
        /// Changing this property adds the probe image through ImageSourceChanged; the tiles
        /// themselves are built later, in Rebuild.
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(ImageSource),
            typeof(TileCanvas), new PropertyMetadata(null, ImageSourceChanged));

        /// <summary>
        /// Registered under the name "RepeatType", not "BackgroundRepeat", so bindings and styles
        /// must use "RepeatType".
        /// </summary>
        public static readonly DependencyProperty BackgroundRepeatProperty =
            DependencyProperty.Register("RepeatType", typeof(BackgroundRepeatTypes), 
            typeof(TileCanvas), new PropertyMetadata(BackgroundRepeatTypes.Default, BackgroundRepeatChanged));

        /// <summary>
        /// Starts at 0x0, so the first layout pass that gives the canvas a non-zero size triggers a
        /// rebuild.
        /// </summary>
        private Size _lastActualSize;
        /// <summary>
        /// Marks that a rebuild is due even if the size stays the same; Rebuild clears it on entry.
        /// </summary>
        private bool _imageSourceChanged;

        public TileCanvas()
        {
            LayoutUpdated += OnLayoutUpdated;
        }

        public ImageSource Source
        {
            get {
                return (ImageSource) GetValue(SourceProperty);
            }
            set
            {
                // The flag is set only through the CLR setter; a binding or style writes the
                // property without it and relies on the size change or the probe image's Loaded instead.
                _imageSourceChanged = true;
                SetValue(SourceProperty, value);
            }
        }

        public BackgroundRepeatTypes RepeatType
        {
            get
            {
                return (BackgroundRepeatTypes)GetValue(BackgroundRepeatProperty);
            }
            set
            {
                SetValue(BackgroundRepeatProperty, value);
            }
        }

        /// <summary>
        /// Rebuilds only when the actual size changed or the flag is set, so layout passes that
        /// change nothing do not recreate the tiles.
        /// </summary>
        private void OnLayoutUpdated(object sender, object o)
        {
            Size actSize = new Size(ActualWidth, ActualHeight);
            if (_lastActualSize != actSize || _imageSourceChanged)
            {
                _lastActualSize = actSize;
                Rebuild();
            }
        }

        /// <summary>
        /// Both handlers are removed so the probe image reports only once, and the exception
        /// message is shown in red inside the canvas.
        /// </summary>
        private void ImageOnImageFailed(object sender, ExceptionRoutedEventArgs exceptionRoutedEventArgs)
        {
            var image = (Image)sender;
            image.Loaded -= ImageOnImageOpened;
            image.ImageFailed -= ImageOnImageFailed;

            Children.Add(new TextBlock()
            {
                Text = exceptionRoutedEventArgs.ErrorException.Message,
                Foreground = new SolidColorBrush(Colors.Red)
            });
        }

        /// <summary>
        /// This is wired to Loaded rather than to a bitmap-opened event, so it rebuilds as soon as
        /// the probe enters the tree.
        /// </summary>
        private void ImageOnImageOpened(object sender, RoutedEventArgs routedEventArgs)
        {
            var image = (Image)sender;
            image.Loaded -= ImageOnImageOpened;
            image.ImageFailed -= ImageOnImageFailed;

            Rebuild();
        }

        /// <summary>
        /// Children are cleared once the bitmap has loaded, so every rebuild replaces the previous
        /// set of tiles.
        /// </summary>
        private void Rebuild()
        {
            _imageSourceChanged = false;

            BitmapSource image = Source as BitmapSource;
            // PixelWidth is known only for a BitmapSource that has loaded; before that it is 0,
            // and the method returns until the probe image's Loaded triggers another rebuild.
            if (image == null)
                return;

            int imageWidth = image.PixelWidth;
            int imageHeight = image.PixelHeight;

            // A zero pixel size means the bitmap has not decoded yet; returning before
            // Children.Clear keeps the probe image in place.
            if (imageWidth == 0 || imageHeight == 0)
                return;

            Children.Clear();

            // Default tiles the image in both directions, just as Repeat does.
            if (RepeatType == BackgroundRepeatTypes.Repeat || RepeatType == BackgroundRepeatTypes.Default)
            {
                // Tiles step 5 pixels less than the image, so neighbours overlap by 5 pixels. An
                // image 5 pixels wide or less steps by its full size instead.
                imageWidth = imageWidth > 5 ? imageWidth - 5 : imageWidth;
                imageHeight = imageHeight > 5 ? imageHeight - 5 : imageHeight;
                // For example, a 105-pixel-wide image on a 300-wide canvas steps by 100 and places
                // columns at 0, 100 and 200. The last column may extend past the edge.
                for (int col = 0; col < ActualWidth; col += imageWidth)
                {
                    for (int row = 0; row < ActualHeight; row += imageHeight)
                    {
                        var cell = new Image();
                        cell.Source = Source;
                        SetLeft(cell, col);
                        SetTop(cell, row);
                        Children.Add(cell);
                    }
                }
            }
            else if (RepeatType == BackgroundRepeatTypes.RepeatX)
            {
                // The height is reduced here as well, so the clip below is 5 pixels shorter than
                // the image, for example 35 for a 40-pixel-tall image.
                imageWidth = imageWidth > 5 ? imageWidth - 5 : imageWidth;
                imageHeight = imageHeight > 5 ? imageHeight - 5 : imageHeight;
                for (int col = 0; col < ActualWidth; col += imageWidth)
                {
                    var cell = new Image();
                    cell.Source = Source;
                    SetLeft(cell, col);
                    SetTop(cell, 0);
                    Children.Add(cell);
                }

                // The clip cuts the canvas to a single strip that is one tile high.
                Clip = new RectangleGeometry()
                {
                    Rect = new Rect(0, 0, ActualWidth, imageHeight)
                };
            }
            else if (RepeatType == BackgroundRepeatTypes.RepeatY)
            {
                // The width is reduced here too, so the clip strip is 5 pixels narrower than the
                // image.
                imageWidth = imageWidth > 5 ? imageWidth - 5 : imageWidth;
                imageHeight = imageHeight > 5 ? imageHeight - 5 : imageHeight;
                for (int row = 0; row < ActualHeight; row += imageHeight)
                {
                    var cell = new Image();
                    cell.Source = Source;
                    SetLeft(cell, 0);
                    SetTop(cell, row);
                    Children.Add(cell);
                }
                Clip = new RectangleGeometry()
                {
                    Rect = new Rect(0, 0, imageWidth, ActualHeight)
                };
            }
            else if (RepeatType == BackgroundRepeatTypes.Clip)
            {
                // Clip mode places one image at its natural size at the top-left corner.
                var cell = new Image
                {
                    Source = Source
                };
                SetLeft(cell, 0);
                SetTop(cell, 0);
                Children.Add(cell);
            }
            else if (RepeatType == BackgroundRepeatTypes.Fit)
            {
                var cell = new Image();
                cell.Source = Source;
                // The scale is the canvas size divided by the full pixel size. For example, a
                // 200x100 image on a 400x300 canvas gets ScaleX 2 and ScaleY 3.
                cell.RenderTransform = new ScaleTransform()
                {
                    ScaleX = ActualWidth / imageWidth,
                    ScaleY = ActualHeight / imageHeight
                };
                SetLeft(cell, 0);
                SetTop(cell, 0);
                Children.Add(cell);
            }
        }

        /// <summary>
        /// A probe Image is added so the bitmap actually loads; once it is loaded (WPF has no
        /// ImageOpened) its handler rebuilds with real pixel sizes.
        /// </summary>
        private static void ImageSourceChanged(DependencyObject o, DependencyPropertyChangedEventArgs args)
        {
            var contoller = (TileCanvas)o;
            ImageSource source = contoller.Source;
            if (source != null)
            {
                var image = new Image()
                {
                    Source = source
                };

                // The canvas is told when the probe has loaded or has failed; each handler
                // unsubscribes both events.
                image.Loaded += contoller.ImageOnImageOpened;
                image.ImageFailed += contoller.ImageOnImageFailed;

                // The probe must be in the visual tree, or Loaded never fires and the bitmap never
                // gets a pixel size.
                contoller.Children.Add(image);
            }
        }

        /// <summary>
        /// Rebuilds at once; if the bitmap is not loaded yet, Rebuild returns and the probe's
        /// Loaded handler rebuilds later.
        /// </summary>
        private static void BackgroundRepeatChanged(DependencyObject o, DependencyPropertyChangedEventArgs args)
        {
            var contoller = (TileCanvas)o;
            contoller.Rebuild();
        }
    }
}
