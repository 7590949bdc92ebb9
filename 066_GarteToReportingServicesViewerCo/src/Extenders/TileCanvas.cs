/*
 * Fills a canvas with Image children showing ImageSource, laid out by RepeatType: tiled in a grid,
 * in one row or one column, once at the origin, or scaled to fill. Rebuild recreates all the
 * children. It runs when ImageSource becomes non-null, when RepeatType changes, and from
 * LayoutUpdated when the canvas size changes or Source was set through its CLR setter.
 * ClipToBounds trims tiles that run past the edges.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Foundation=System.Windows;

namespace GarteTo.ReportingServices.Viewer.Core.Extenders
{
    // Simple canvas that will tile your image over it's area
    public class TileCanvas : Canvas
    {
        /// <summary>
        /// Only a BitmapSource is drawn; any other ImageSource makes Rebuild return and leave the
        /// children as they are.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
                DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(TileCanvas), new Foundation.PropertyMetadata(null, ImageChanged));

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        private static void ImageChanged(Foundation.DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TileCanvas c = (TileCanvas)d;
            ImageSource image = c.ImageSource;
            if (image != null)
            {
                c.Rebuild();
            }
        }

        public TileCanvas()
        {
            // LayoutUpdated fires after every layout pass, so OnLayoutUpdated compares sizes
            // rather than rebuilding each time.
            this.LayoutUpdated += OnLayoutUpdated;
            this.ClipToBounds = true;
        }

        /// <summary>
        /// _lastActualSize starts at 0x0, so the first layout at a real size triggers a build;
        /// _imageSourceChanged forces one rebuild after Source is set.
        /// </summary>
        private Size _lastActualSize;
        private bool _imageSourceChanged;

        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(string), typeof(TileCanvas), new PropertyMetadata(string.Empty, ImageSourceChanged));

        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set
            {
                // Only assignments through this setter raise the flag; setting SourceProperty
                // directly, for example through a binding, does not.
                _imageSourceChanged = true;
                SetValue(SourceProperty, value);
            }
        }

        public static readonly DependencyProperty BackgroundRepeatProperty =
            DependencyProperty.Register("RepeatType", typeof(BackgroundRepeatTypes), typeof(TileCanvas), new PropertyMetadata(BackgroundRepeatTypes.Default, BackgroundRepeatChanged));

        public BackgroundRepeatTypes RepeatType
        {
            get { return (BackgroundRepeatTypes)GetValue(BackgroundRepeatProperty); }
            set { SetValue(BackgroundRepeatProperty, value); }
        }

        private void OnLayoutUpdated(object sender, object o)
        {
            var actualSize = new Size(ActualWidth, ActualHeight);
            // Adding children in Rebuild causes another layout pass, but by then the size is
            // unchanged and the flag is cleared, so this does not repeat.
            if (_lastActualSize != actualSize || _imageSourceChanged)
            {
                _lastActualSize = actualSize;
                Rebuild();
            }
        }

        private void Rebuild()
        {
            // Cleared before the early returns, so a non-bitmap or empty image also consumes a
            // pending Source change.
            _imageSourceChanged = false;
            var bitmapImage = ImageSource as BitmapSource;
            if (bitmapImage == null)
                return;
            int width = bitmapImage.PixelWidth;
            int height = bitmapImage.PixelHeight;
            // A zero-size bitmap leaves the existing children in place, because Clear comes after
            // this check.
            if (width == 0 || height == 0)
                return;
            Children.Clear();
            if (RepeatType == BackgroundRepeatTypes.Repeat || RepeatType == BackgroundRepeatTypes.Default)
            {
                // Tiles step 5 less than the bitmap size so that neighbours overlap. For example,
                // a 64x64 bitmap places a tile every 59. A bitmap of 5 pixels or less on a side
                // steps by its full size on that side.
                if (width > 5) width -= 5;
                if (height > 5) height -= 5;
                // Tiles are placed while their start lies inside the canvas; a 200-wide canvas
                // with a 59 step gets columns at 0, 59, 118 and 177.
                for (int x = 0; x < ActualWidth; x += width)
                {
                    for (int y = 0; y < ActualHeight; y += height)
                    {
                        var image = new Image();
                        image.Source = ImageSource;
                        SetLeft(image, x);
                        SetTop(image, y);                        
                        Children.Add(image);
                    }
                }
            }
            else if(RepeatType == BackgroundRepeatTypes.RepeatX)
            {
                // Same overlap as in the repeat case; the reduced height also sets how tall the
                // single row is clipped.
                if (width > 5) width -= 5;
                if (height > 5) height -= 5;
                for (int x = 0; x < ActualWidth; x += width)
                {
                    var image = new Image();
                    image.Source = ImageSource;
                    SetLeft(image, x);
                    SetTop(image, 0);
                    Children.Add(image);
                }
                // Clip set here or in RepeatY stays on the canvas through later rebuilds in other
                // modes, because Rebuild never resets it.
                Clip = new RectangleGeometry { Rect = new Rect(0, 0, ActualWidth, height) };
            }
            else if (RepeatType == BackgroundRepeatTypes.RepeatY)
            {
                if (width > 5) width -= 5;
                if (height > 5) height -= 5;
                for (int y = 0; y < ActualHeight; y += height)
                {
                    var image = new Image();
                    image.Source = ImageSource;
                    SetLeft(image, 0);
                    SetTop(image, y);
                    Children.Add(image);
                }
                // The column is clipped to the reduced width, for example 59 for a 64-pixel-wide
                // bitmap.
                Clip = new RectangleGeometry { Rect = new Rect(0, 0, width, ActualHeight) };
            }
            else if(RepeatType == BackgroundRepeatTypes.Clip)
            {
                // One image at the origin at its natural size; anything beyond the canvas is
                // trimmed by ClipToBounds.
                var image = new Image { Source = ImageSource };
                SetLeft(image, 0);
                SetTop(image, 0);
                Children.Add(image);
            }
            else if(RepeatType == BackgroundRepeatTypes.Fit)
            {
                var image = new Image();
                image.Source = ImageSource;
                // Scales by the canvas size over the bitmap's size in device-independent units,
                // not pixels. A 200x100 image on a 400x300 canvas gets ScaleX 2 and ScaleY 3, so
                // the aspect ratio is not kept.
                image.RenderTransform = new ScaleTransform()
                {
                    ScaleX = this.ActualWidth / bitmapImage.Width,
                    ScaleY = this.ActualHeight / bitmapImage.Height
                };
                SetLeft(image, 0);
                SetTop(image, 0); 
                Children.Add(image);
            }
        }

        private static void ImageSourceChanged(Foundation.DependencyObject o, DependencyPropertyChangedEventArgs args)
        {
            TileCanvas tile = (TileCanvas)o;
        }

        /// <summary>
        /// Any RepeatType change rebuilds at once, even before the first layout pass.
        /// </summary>
        private static void BackgroundRepeatChanged(Foundation.DependencyObject o, DependencyPropertyChangedEventArgs args)
        {
            var tile = (TileCanvas)o;
            tile.Rebuild();
        }
    }
}
