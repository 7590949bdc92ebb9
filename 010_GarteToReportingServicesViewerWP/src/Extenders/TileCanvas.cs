/*
 * Fills a clipping canvas with Image children that show ImageSource tiled, in a single row or
 * column, at natural size, or stretched to fit, as RepeatType selects. Rebuild clears the children
 * and lays them out again. It runs when ImageSource or RepeatType changes, and on layout passes
 * where the actual size differs from the last one seen or the Source setter has raised a flag.
 * Only a BitmapSource is laid out, since the tile steps come from its pixel size.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.WPF.Extenders {
    public class TileCanvas : Canvas {

        #region * Fields & properties*

        /// <summary>
        /// Step reduction in pixels applied in the three repeat modes; a bitmap dimension of 5 or
        /// less keeps its full step.
        /// </summary>
        private const int deltaX = 5;
        private const int deltaY = 5;

        /// <summary>
        /// Size recorded at the last layout-triggered rebuild; each layout pass compares against it
        /// so an unchanged size skips the rebuild.
        /// </summary>
        private Size _lastActualSize;
        /// <summary>
        /// Set by the Source setter and cleared at the start of Rebuild, so the next layout pass
        /// rebuilds even at the same size.
        /// </summary>
        private bool _imageSourceChanged;
        #endregion

        #region * Dependency properties *

        /// <summary>
        /// String property whose change callback only casts the sender and does not rebuild.
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register(
                "Source",
                typeof(string),
                typeof(TileCanvas),
                new PropertyMetadata(
                    string.Empty, new PropertyChangedCallback(ImageSourceChanged)));

        /// <summary>
        /// Registered under the name RepeatType, matching the CLR wrapper rather than the field
        /// name; a change rebuilds at once.
        /// </summary>
        public static readonly DependencyProperty BackgroundRepeatProperty =
            DependencyProperty.Register(
                "RepeatType",
                typeof(BackgroundRepeatTypes),
                typeof(TileCanvas),
                new PropertyMetadata(BackgroundRepeatTypes.Default,
                                     new PropertyChangedCallback(BackgroundRepeatChanged)));

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register(
                "ImageSource",
                typeof(ImageSource),
                typeof(TileCanvas),
                new PropertyMetadata(null, new PropertyChangedCallback(ImageChanged)));

        /// <summary>
        /// Adds one Image for a non-null source, then rebuilds. For a BitmapSource, Rebuild clears
        /// that Image again; for other ImageSource kinds Rebuild returns early and the single Image
        /// stays.
        /// </summary>
        private static void ImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tilecanvas = (TileCanvas)d;

            var imageSource  = tilecanvas.ImageSource;

            if (imageSource == null) return;
            
            var image = new Image {Source = imageSource};
            tilecanvas.Children.Add(image);
            tilecanvas.Rebuild();
        }

        #endregion

        #region * Constructor & properties *
        public TileCanvas()
        {
            // LayoutUpdated fires for layout passes anywhere in the tree, so the handler filters
            // by size.
            LayoutUpdated += OnLayoutUpdated;
            // Tiles that start inside the canvas but run past its edge are cut at the bounds.
            ClipToBounds = true;
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set
            {
                // The flag is set only when this wrapper is called; bindings and XAML set the
                // value through SetValue directly and bypass it.
                _imageSourceChanged = true;
                SetValue(SourceProperty, value);
            }
        }

        public BackgroundRepeatTypes RepeatType
        {
            get { return (BackgroundRepeatTypes)GetValue(BackgroundRepeatProperty); }
            set { SetValue(BackgroundRepeatProperty, value); }
        }
        #endregion

        #region * Layout *
        private void OnLayoutUpdated(object sender, object o)
        {
            var actSize = new Size(ActualWidth, ActualHeight);

            // Adding children in Rebuild causes another layout pass; this check ends that cycle
            // once the size stays the same.
            if (_lastActualSize == actSize && !_imageSourceChanged) return;
            
            _lastActualSize = actSize;
            Rebuild();
        }

        private void Rebuild()
        {
            _imageSourceChanged = false;

            var bitmapSource = ImageSource as BitmapSource;
            // A non-bitmap source returns before Children.Clear, so the existing children remain.
            if (bitmapSource == null) return;

            Children.Clear();

            var  patternWidth = bitmapSource.PixelWidth;
            var  patternHeight = bitmapSource.PixelHeight;

            // A zero-sized bitmap leaves the canvas empty; the check also keeps the loop steps
            // below positive so the loops end.
            if (patternWidth == 0 || patternHeight == 0)
            {
                return;
            }
            
            if (RepeatType == BackgroundRepeatTypes.Repeat || RepeatType == BackgroundRepeatTypes.Default)
            {
                // Each step is 5 pixels shorter than a bitmap larger than that so that neighbouring
                // tiles overlap; a 100x80 bitmap is placed every 95 and 75 units.
                if (patternWidth > deltaX) patternWidth -= deltaX;
                if (patternHeight > deltaY) patternHeight -= deltaY;

                // Children are cleared at the start of each rebuild, so each resize
                // replaces the previous set of tiles.
                for (var x = 0; x < ActualWidth; x += patternWidth)
                {
                    // Tiles go column by column: with a 95-unit step on a 200-wide canvas, x takes
                    // 0, 95 and 190.
                    for (var y = 0; y < ActualHeight; y += patternHeight)
                    {
                        var image = new Image {Source = ImageSource};
                        SetLeft(image, x);
                        SetTop(image, y);
                        Children.Add(image);
                    }
                }
            }
            else if (RepeatType == BackgroundRepeatTypes.RepeatX)
            {
                if (patternWidth > deltaX) patternWidth -= deltaX;
                // The reduced height also sets the clip below, so a 100x80 bitmap shows a
                // 75-unit-high row with tiles every 95 units.
                if (patternHeight > deltaY) patternHeight -= deltaY;

                for (var x = 0; x < ActualWidth; x += patternWidth)
                {
                    var image = new Image { Source = ImageSource };
                    SetLeft(image, x);
                    SetTop(image, 0);
                    Children.Add(image);
                }
                Clip = new RectangleGeometry {Rect = new Rect(0, 0, ActualWidth, patternHeight)};
            }
            else if (RepeatType == BackgroundRepeatTypes.RepeatY)
            {
                if (patternWidth > deltaX) patternWidth -= deltaX;
                if (patternHeight > deltaY) patternHeight -= deltaY;

                for (var y = 0; y < ActualHeight; y += patternHeight)
                {
                    var image = new Image { Source = ImageSource };
                    SetLeft(image, 0);
                    SetTop(image, y);
                    Children.Add(image);
                }
                // Mirrors the row case: tiles step by the reduced height, and the clip width is
                // the reduced width.
                Clip = new RectangleGeometry { Rect = new Rect(0, 0, patternWidth, ActualHeight) };
            }
            else if (RepeatType == BackgroundRepeatTypes.Clip) 
            {

                // Clip mode places one unscaled copy at the origin; ClipToBounds cuts whatever
                // extends past the canvas.
                var image = new Image {Source = ImageSource};
                SetLeft(image, 0);
                SetTop(image, 0);
                Children.Add(image);
            }
            else if (RepeatType == BackgroundRepeatTypes.Fit)
            {
                // Width and Height are set to the pixel size, so the scale factors map pixels onto
                // the canvas. A 200x100 bitmap on a 400x300 canvas gets ScaleX 2 and ScaleY 3,
                // which stretches it without keeping the aspect ratio.
                var image = new Image {Source = ImageSource, Width = patternWidth, Height = patternHeight};

                image.RenderTransform = 
                    new ScaleTransform
                        {
                            ScaleX = ActualWidth/image.Width,
                            ScaleY = ActualHeight/image.Height
                        };
                SetLeft(image, 0);
                SetTop(image, 0);
                Children.Add(image);
            }
        }
        #endregion

        #region *Обработчики*

        private static void ImageSourceChanged(DependencyObject o, DependencyPropertyChangedEventArgs args)
        {
            var canv = (TileCanvas)o;
        }

        private static void BackgroundRepeatChanged(DependencyObject o, DependencyPropertyChangedEventArgs args)
        {
            var canv = (TileCanvas)o;
            // Rebuilds directly, without waiting for a layout pass.
            canv.Rebuild();
        }

        #endregion
    }
}
