/*
 * Fills a canvas with copies of a bitmap, arranged according to a repeat mode. Setting Source adds
 * a temporary Image to the canvas. When that image opens, its handlers are removed and Rebuild
 * lays out the tiles; when it fails, a red text block shows the error instead. Rebuild also runs
 * on a layout pass where the size changed or the Source setter flagged a new image, and it runs
 * immediately when the repeat mode changes. Each rebuild that gets past its size checks clears all
 * children before placing the new images.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;

namespace GarteTo.WinRT.Viewer.Extenders
{
    public class TileCanvas : Canvas
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source",
            typeof(ImageSource), typeof(TileCanvas),
            new PropertyMetadata(null, ImageSourceChanged));

        private Windows.Foundation.Size _lastActualSize;
        /// <summary>
        /// Set only by the CLR Source setter, so assigning the dependency property through SetValue
        /// or a binding does not raise it; Rebuild resets it.
        /// </summary>
        private bool _imageSourceChanged;

        public TileCanvas()
        {
            LayoutUpdated += OnLayoutUpdated;
        }

        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set
            {
                _imageSourceChanged = true;
                SetValue(SourceProperty, value);
            }
        }

        public static readonly DependencyProperty BackgroundRepeatProperty = DependencyProperty.Register("RepeatType",
            typeof (BackgroundRepeatTypes), typeof (TileCanvas),
            new PropertyMetadata(default(BackgroundRepeatTypes), BackgroundRepeatChanged));

        public BackgroundRepeatTypes RepeatType
        {
            get { return (BackgroundRepeatTypes) GetValue(BackgroundRepeatProperty); }
            set
            {
                SetValue(BackgroundRepeatProperty, value);
            }
        }

        void OnLayoutUpdated(object sender, object o)
        {
            var size = new Windows.Foundation.Size(ActualWidth, ActualHeight);
            // Rebuilds only when the size has really changed or a new Source was set through the
            // property, because every rebuild replaces the full set of tiles.
            if (_lastActualSize != size || _imageSourceChanged)
            {
                _lastActualSize = size;
                Rebuild();
            }
            
        }

        private void ImageOnImageFailed(object sender, ExceptionRoutedEventArgs exceptionRoutedEventArgs)
        {
            // Unhooks both handlers so the failure is reported once, then shows the error text
            // without removing the loader image.
            var image = (Image)sender;
            image.ImageOpened -= ImageOnImageOpened;
            image.ImageFailed -= ImageOnImageFailed;
            Children.Add(new TextBlock { Text = exceptionRoutedEventArgs.ErrorMessage, Foreground= new SolidColorBrush(Windows.UI.Colors.Red)});
        }

        private void ImageOnImageOpened(object sender, RoutedEventArgs routedEventArgs)
        {
            var image = (Image)sender;
            image.ImageOpened -= ImageOnImageOpened;
            image.ImageFailed -= ImageOnImageFailed;
            // Rebuild stops early while the pixel size is zero, so it is called again here once
            // the image has opened.
            Rebuild();
        }

        private void Rebuild()
        {
            _imageSourceChanged = false;
            // Returns before clearing the children when Source is not a BitmapSource or reports
            // zero width or height, which leaves the loader image from ImageSourceChanged in place
            // to trigger a later rebuild.
            var bs = Source as BitmapSource;
            if (bs == null)
                return;
            var w = bs.PixelWidth;
            var h = bs.PixelHeight;
            if (w == 0 || h == 0)
                return;
            Children.Clear();
            // The enum's default value is laid out the same way as Repeat.
            if (RepeatType == BackgroundRepeatTypes.Repeat || RepeatType == default(BackgroundRepeatTypes))
            {
                // Tiles step 5 pixels less than an image larger than 5 pixels, so neighbours
                // overlap by 5. A 100-pixel-wide image is placed at x = 0, 95, 190 and so on.
                if (w > 5) w -= 5;
                if (h > 5) h -= 5;
                for (var x = 0; x < ActualWidth; x += w)
                {
                    for (var y = 0; y < ActualHeight; y += h)
                    {
                        var img = new Image {Source = Source};
                        Canvas.SetLeft(img, x);
                        Canvas.SetTop(img, y);
                        Children.Add(img);
                    }
                }
            }
            else if (RepeatType == BackgroundRepeatTypes.RepeatX)
            {
                // Draws a single row at the top and clips to the reduced image height; a 100 by 40
                // image on a 250-wide canvas is placed at x = 0, 95 and 190, with a clip 35 high.
                if (w > 5) w -= 5;
                if (h > 5) h -= 5;
                for (var x = 0; x < ActualWidth; x += w)
                {
                    var img = new Image { Source = Source };
                    Canvas.SetLeft(img, x);
                    Canvas.SetTop(img, 0);
                    Children.Add(img);
                }
                this.Clip = new Windows.UI.Xaml.Media.RectangleGeometry
                {
                    Rect = new Windows.Foundation.Rect(0, 0, ActualWidth, h)
                };
            }
            else if (RepeatType == BackgroundRepeatTypes.RepeatY)
            {
                // Draws a single column down the left edge, clipped to the reduced image width.
                if (w > 5) w -= 5;
                if (h > 5) h -= 5;
                for (var y = 0; y < ActualHeight; y += h)
                {
                    var img = new Image { Source = Source };
                    Canvas.SetLeft(img, 0);
                    Canvas.SetTop(img, y);
                    Children.Add(img);
                }
                this.Clip = new Windows.UI.Xaml.Media.RectangleGeometry
                {
                    Rect = new Windows.Foundation.Rect(0, 0, w, ActualHeight)
                };
            }
            else if (RepeatType == BackgroundRepeatTypes.Clip)
            {
                // Places one unscaled image at the origin; this branch sets no clip, so a Clip
                // assigned by an earlier RepeatX or RepeatY rebuild stays in force.
                var img = new Image { Source = Source };
                Canvas.SetLeft(img, 0);
                Canvas.SetTop(img, 0);
                Children.Add(img);

            }
            else if (RepeatType == BackgroundRepeatTypes.Fit)
            {
                // Scales the full, unreduced pixel size to the canvas, so a 200 by 100 image on a
                // 400 by 300 canvas gets ScaleX 2 and ScaleY 3.
                var img = new Image {Source = Source, RenderTransform = new ScaleTransform { ScaleX = ActualWidth / w, ScaleY = ActualHeight / h}};
                Canvas.SetLeft(img, 0);
                Canvas.SetTop(img, 0);
                Children.Add(img);
            }
        }

        /// <summary>
        /// Runs on every Source change. The added Image's ImageOpened or ImageFailed handler then
        /// rebuilds or reports the error, while a null Source adds nothing and leaves the existing
        /// tiles as they are.
        /// </summary>
        private static void ImageSourceChanged(DependencyObject o, DependencyPropertyChangedEventArgs args)
        {
            var ctrl = (TileCanvas) o;
            var bitmap = ctrl.Source;
            if (bitmap != null)
            {
                var watermark = new Image {Source = bitmap};
                watermark.ImageOpened += ctrl.ImageOnImageOpened;
                watermark.ImageFailed += ctrl.ImageOnImageFailed;
                ctrl.Children.Add(watermark);
            }
        }

        /// <summary>
        /// Rebuilds right away with the current size instead of waiting for a layout pass.
        /// </summary>
        private static void BackgroundRepeatChanged(DependencyObject o, DependencyPropertyChangedEventArgs args)
        {
            var ctrl = (TileCanvas)o;
            ctrl.Rebuild();
        }
    }
}
