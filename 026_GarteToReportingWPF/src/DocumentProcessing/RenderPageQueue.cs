/*
 * Renders report pages to XAML on the queue's worker thread and hands each result to the UI
 * dispatcher. The base RenderTaskQueue calls ProcessTask for each dequeued page number.
 * ProcessTask exports that page through XamlExportFilter with a fresh CacheXamlContext. For each
 * ReportControl the exporter asks a URL for, and for each extra bitmap it registers, the context
 * stores a frozen BitmapImage in its Images dictionary and returns a binding expression that
 * points to it. The XAML string and that dictionary are then posted to PageRendered subscribers on
 * the dispatcher captured by the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarteTo.Reporting.DOM;
using System.Windows.Controls;
using System.Windows.Threading;
using GarteTo.Reporting.Xaml.Export;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GarteTo.Reporting.WPF.Model;
using Document = GarteTo.Reporting.DOM.Document;
using Page = GarteTo.Reporting.DOM.Page;
using GarteTo.Reporting.WPF.Utils;

namespace GarteTo.Reporting.WPF.DocumentProcessing
{
    internal class RenderPageQueue : RenderTaskQueue
    {
        /// <summary>
        /// Export context for one page: a new instance is created for each rendered page, so its
        /// Images dictionary holds only that page's bitmaps.
        /// </summary>
        class CacheXamlContext : IXamlContext
        {
            /// <summary>
            /// Control renders use their index within the page (0 and up) as the key. Additional
            /// resources use -1, -2 and so on, so the two kinds of key never collide.
            /// </summary>
            private Dictionary<int, ImageSource> _images = new Dictionary<int, ImageSource>();
            private IPerformanceSettings _performanceSettings;
            /// <summary>
            /// Индекс страницы для текущей картинки. Используется при регистрации динамически
            /// сгеренерированной картинки, для указания источника в биндинге.
            /// </summary>
            private int _pageIndex;

            public CacheXamlContext(IPerformanceSettings performanceSettings, int pageIndex)
            {
                _performanceSettings = performanceSettings;
                _pageIndex = pageIndex;
            }

            public Dictionary<int, ImageSource> Images
            {
                get { return _images; }
            }

            #region IXamlContext Members

            /// <summary>
            /// The returned markup is written into the XAML in place of a URL. For the control at
            /// index 5 on page 2 it is {Binding ReportImages[2][5]}; the doubled braces escape
            /// string.Format.
            /// </summary>
            public string GetUrl(object resource)
            {
                // Кэширование данных о всех изображениях на странице и определение UID-а изображения.
                if (resource is ReportControl)
                {
                    // Упрощается код управляющий отображением страниц. При этом для картинок генерим биндинг к абстрактному
                    // опорному источнику данных. В свойстве Source вызывается ReportImagesConverter с двумя параметрами -
                    // номером страницы на которую добавлен контрол и UID контрола.
                    ReportControl control = resource as ReportControl;
                    Page page = control.Page;

                    // The page index is taken from the control's own page, not from _pageIndex, so
                    // the binding matches the page the control sits on.
                    var pageIndex = page.Document.Pages.IndexOf(page);
                    var controlIndex = page.Controls.IndexOf(control);

                    // Renders the bitmap now and stores it under controlIndex. Dictionary.Add
                    // throws ArgumentException if the same control is requested twice in one
                    // context.
                    GenerateImage(control, controlIndex);

                    return string.Format("{{Binding ReportImages[{0}][{1}]}}", pageIndex, controlIndex);
                }

                return "";
            }

            /// <summary>
            /// Round-trips the GDI+ bitmap through PNG in memory so that WPF can decode it into a
            /// BitmapImage.
            /// </summary>
            private ImageSource ConvertImageToBitmapImage(System.Drawing.Bitmap bitmap)
            {
                BitmapImage bmp = new BitmapImage();
                bmp.BeginInit();
                using (var memoryStream = new MemoryStream())
                using (WrapStream wrapStream = new WrapStream(memoryStream))
                {

                    bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);

                    // Save leaves the memory stream's position at the end. Rewinding it means
                    // decoding starts at the PNG header.
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    // Allows you to create the BitmapImage on a different thread.
                    // For detailed description see http://msdn.microsoft.com/en-us/library/ms748873.aspx
                    bmp.CacheOption = BitmapCacheOption.OnLoad;

                    bmp.StreamSource = wrapStream;
                    // With OnLoad caching, EndInit reads the whole stream, so disposing the
                    // streams at the end of the using blocks does not lose the image. Freeze then
                    // makes the image read-only, so it can be used on the UI thread even though it
                    // was built on the worker.
                    bmp.EndInit();
                    bmp.Freeze();
                    return bmp;
                }
            }
            
            private void GenerateImage(ReportControl control, int controlIndex)
            {
                double resolution = _performanceSettings.GetImagesResolution();

                // For pictures, the resolution is capped at the image's own density: image pixels
                // per control length, times 300, which treats control sizes as 1/300 inch like
                // GraphicsUnit.Document below. A 600 px wide image in a 600-unit (2 inch) control
                // gives 300 dpi, so a 150 dpi setting stays at 150. A 100 px image in the same
                // control gives 50 dpi, and the render drops to 50.
                if (control is Picture && ((Picture)control).Image != null)
                {
                    var image = ((Picture)control).Image;
                    resolution = Math.Min(resolution,
                        Math.Max(image.Width / control.Size.Width * 300, image.Height / control.Size.Height * 300));
                }

                // Render the control.
                double globalScale = resolution / 96.0;

                // Bitmap size in pixels is the size in 1/300 inch times dpi / 300. For example, a
                // 600-unit wide control at 150 dpi gives 300 px. The cast truncates fractions, so
                // a control under one pixel gives a zero size, which the Bitmap constructor
                // rejects with ArgumentException.
                double width = control.Size.Width / 300.0D * resolution;
                double height = control.Size.Height / 300.0D * resolution;

                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap((int)width, (int)height))
                {
                    using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        graphics.PageUnit = System.Drawing.GraphicsUnit.Document;
                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                        // The scale above divides by 96. On a 96 dpi bitmap, GraphicsUnit.Document
                        // maps one unit to 96/300 px, so scaling by dpi/96 (1.5625 at 150 dpi)
                        // gives dpi/300 px per unit, and the painting fills exactly the bitmap's
                        // size.
                        graphics.ScaleTransform((float)globalScale, (float)globalScale);

                        control.Paint(new PaintArguments(graphics, control.Bounds));
                    }

                    // Conversion happens inside the using block, while the GDI+ bitmap is still
                    // alive. The bitmap is disposed right after its PNG copy has been decoded.
                    _images.Add(controlIndex, ConvertImageToBitmapImage(bitmap));
                }
            }

            public string GetDocumentID()
            {
                return String.Empty;
            }

            public string GetResourceID(object resourcebox)
            {
                throw new NotSupportedException();
            }

            #endregion

            #region IExportContext Members

            public ExportType ExportType
            {
                get { return ExportType.Wpf; }
            }

            private int additionalResourceIndex = 0;

            /// <summary>
            /// Bitmaps the exporter produces outside any control are numbered -1, -2 and so on, in
            /// call order. They are bound through the page index given at construction: the second
            /// one on page 3 becomes {Binding ReportImages[3][-2]}.
            /// </summary>
            public string RegisterAdditionalResource(System.Drawing.Bitmap bitmap)
            {
                additionalResourceIndex++;
                _images.Add(-additionalResourceIndex, ConvertImageToBitmapImage(bitmap));

                return string.Format("{{Binding ReportImages[{0}][{1}]}}", _pageIndex, -additionalResourceIndex);
            }

            #endregion
        }

        private Document _document;
        private IPerformanceSettings _performanceSettings;

        public event EventHandler<PageRenderedEventArgs> PageRendered;

        public RenderPageQueue(Document document, IPerformanceSettings performanceSettings)
        {
            _document = document;
            _performanceSettings = performanceSettings;
        }

        /// <summary>
        /// Exports one page to XAML text and returns the images its bindings need through images. A
        /// new filter and context for each call keep the state of different pages apart.
        /// </summary>
        private string GetPageXamlFromDocument(Document document, int pageNumber, out Dictionary<int, ImageSource> images)
        {
            XamlExportFilter filter = new XamlExportFilter(ExportType.Wpf);
            // Under a trial licence, the filter is given a fixed PageText.
            if(ReportViewer.IsTrialLicence)
            {
                filter.PageText = "SharpShooter Reports.WPF - Unregistered version";
            }
            using (var stream = new MemoryStream())
            {
                var context = new CacheXamlContext(_performanceSettings, pageNumber);
                filter.ExportPage(document.Pages[pageNumber], stream, context);
                // ExportPage leaves the stream at its end. Rewinding lets the reader return the
                // full XAML.
                stream.Position = 0;

                images = context.Images;

                using (StreamReader textStreamReader = new StreamReader(stream))
                    return textStreamReader.ReadToEnd();
            }
        }

        /// <summary>
        /// Called on the worker thread. It posts the event to the dispatcher captured when the
        /// queue was built, so handlers run on that thread at Normal priority. The handler is read
        /// again inside the posted action because OnProcessQueryFinalize may clear PageRendered
        /// before the action runs, and then nothing is raised.
        /// </summary>
        private void PerformPageRendered(int pageNumber, string xamlContext, Dictionary<int, ImageSource> images)
        {
            if (PageRendered != null)
                Dispatcher.BeginInvoke(new Action(() =>
                    {
                        var handler = PageRendered;
                        if (handler != null)
                            handler(this, new PageRenderedEventArgs(pageNumber, xamlContext, images));
                    }), DispatcherPriority.Normal);
        }


        #region RenderProcessQueue members

        public override void OnProcessQueryFinalize()
        {
            // With all subscribers dropped, renders still in progress or already posted reach no
            // one once the queue has been finalized.
            PageRendered = null;
        }

        public override void ProcessTask(int pageNumber)
        {
            Dictionary<int, ImageSource> images;
            // Runs on the queue's worker thread. An exception here propagates to the base class,
            // which reports it and stops the queue.
            string xamlContext = GetPageXamlFromDocument(_document, pageNumber, out images);
            PerformPageRendered(pageNumber, xamlContext, images);
        }

        #endregion
    }
}
