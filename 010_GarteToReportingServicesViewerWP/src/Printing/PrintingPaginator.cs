/*
 * Splits every page of a Document into printer-sized tiles and renders each one on demand for an
 * XPS writer. Prepare must run after PageSize and the four printer margins are set. For each page
 * it lays out the content panel, wraps it in a single VisualBrush, and records one PrintPageInfo
 * per tile holding the tile's top-left offset and the effective margins. GetPage renders a tile
 * through its brush into a frozen bitmap and places it in a page-sized grid, offset by the
 * margins. PageCount is the number of tiles, so it stays 0 until Prepare has run.
 */
using System.Windows.Documents;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Windows.Threading;

namespace GarteTo.ReportingServices.Viewer.WPF.Printing
{
    /// <summary>
    /// Класс, реализующий логику постраничной печати
    /// </summary>
    internal class PrintingPaginator : DocumentPaginator
    {
        /// <summary>
        /// Список страниц для печати
        /// </summary>
        private List<PrintPageInfo> _printPagesInfo = new List<PrintPageInfo>();
        /// <summary>
        /// Размер страницы
        /// </summary>
        private Size _pageSize;
        private Dispatcher _printingThreadDispatcher;

        public PrintingPaginator(Document document, Dispatcher printingThreadDispatcher)
        {
            Document = document;

            _printingThreadDispatcher = printingThreadDispatcher;
        }

        /// <summary>
        /// Форматируемый документ
        /// </summary>
        private Document Document { get; set; }

        /// <summary>
        /// Printer margins, which default to 0. CreatePrintPages subtracts each one from the
        /// matching document margin, so the printer's unprintable edge counts toward the document
        /// margin.
        /// </summary>
        public double PrintingPageTopMargin { get; set; }
        public double PrintingPageRightMargin { get; set; }
        public double PrintingPageBottomMargin { get; set; }
        public double PrintingPageLeftMargin { get; set; }

        /// <summary>
        /// Подготовка к печати
        /// </summary>
        public void Prepare()
        {
            // Tiles are appended in page order, so print indices run through every tile of page 0,
            // then page 1, and so on.
            for (int i = 0; i < Document.Pages.Count; i++)
            {
                CreatePrintPages(Document.Pages[i]);
            }
        }

        /// <summary>
        /// Формирование информации о печатных страницах
        /// </summary>
        /// <param name="page">Страница, для которой формируется информация о печатных страницах</param>
        private void CreatePrintPages(Page page)
        {
            Panel pageContent = page.PageContent;

            // The effective margin is the document margin minus the printer margin, floored at 0:
            // a document margin of 48 with a printer margin of 24 gives 24, and a printer margin
            // of 60 gives 0.
            double printingPageLeftMargin = System.Math.Max(0, Document.MarginLeft - PrintingPageLeftMargin);
            double printingPageTopMargin = System.Math.Max(0, Document.MarginTop - PrintingPageTopMargin);
            double printingPageRightMargin = System.Math.Max(0, Document.MarginRight - PrintingPageRightMargin);
            double printingPageBottomMargin = System.Math.Max(0, Document.MarginBottom - PrintingPageBottomMargin);

            // Measuring with unbounded size lets the panel take its full desired size; Arrange
            // then fixes the ActualWidth and ActualHeight that the tile loops read.
            pageContent.Measure(new Size(double.MaxValue, double.MaxValue));
            pageContent.Arrange(new Rect(pageContent.DesiredSize));


            // A single brush is shared by all tiles of a page; GetPage sets its Viewbox to the
            // tile's region just before rendering.
            VisualBrush visualBrush = new VisualBrush();
            visualBrush.Visual = pageContent;
            // No stretch plus top-left alignment keeps the content at 1:1, so each tile shows
            // exactly its Viewbox area.
            visualBrush.Stretch = Stretch.None;
            visualBrush.TileMode = TileMode.None;
            visualBrush.AlignmentX = AlignmentX.Left;
            visualBrush.AlignmentY = AlignmentY.Top;

            // Tile size is the page size minus the effective margins, e.g. a 768×1056 page with
            // margins of 24 on every side gives 720×1008.
            Size printingPageSize = new Size(_pageSize.Width - printingPageLeftMargin - printingPageRightMargin,
                _pageSize.Height - printingPageTopMargin - printingPageBottomMargin);

            // Absolute units make the Viewbox rectangle use the content's own coordinates, not
            // fractions of its size.
            visualBrush.ViewboxUnits = BrushMappingMode.Absolute;

            // Tiles go row by row; content 1500 wide with 720-wide tiles gives x = 0, 720 and
            // 1440, so three columns, and a partial last tile still gets its own page. Content of
            // zero width or height yields no tiles.
            for (double y = 0; y < pageContent.ActualHeight; y += printingPageSize.Height)
            {
                for (double x = 0; x < pageContent.ActualWidth; x += printingPageSize.Width)
                {
                    PrintPageInfo printPageInfo = new PrintPageInfo();
                    printPageInfo.ViewPoint = new Point(x, y);
                    printPageInfo.VisualBrash = visualBrush;
                    printPageInfo.LeftMargin = printingPageLeftMargin;
                    printPageInfo.TopMargin = printingPageTopMargin;
                    printPageInfo.RightMargin = printingPageRightMargin;
                    printPageInfo.BottomMargin = printingPageBottomMargin;
                    _printPagesInfo.Add(printPageInfo);
                }
            }
        }

        /// <summary>
        /// Возвращает страницу
        /// </summary>
        /// <param name="pageNumber">Индекс страницы</param>
        public override DocumentPage GetPage(int pageNumber)
        {
            // pageNumber indexes the flat tile list built by Prepare, not the document's pages.
            return GetPageOverInfo(_printPagesInfo[pageNumber]);
        }

        /// <summary>
        /// Создание страницы по данным, содержащие в информации о страницы
        /// </summary>
        /// <param name="printInfo">Информация о страниц</param>
        private DocumentPage GetPageOverInfo(PrintPageInfo printInfo)
        {
            // Recomputes the same tile size as Prepare from the margins stored with the tile.
            Size printingPageSize =
                new Size(_pageSize.Width - printInfo.LeftMargin - printInfo.RightMargin,
                    _pageSize.Height - printInfo.TopMargin - printInfo.BottomMargin);
            VisualBrush visualBrush = printInfo.VisualBrash;

            RenderTargetBitmap renderTargetBitmap = null;

            // The brush is touched only on its own dispatcher; Invoke blocks until rendering is
            // done, and freezing the bitmap lets it be used from the thread that builds the page.
            visualBrush.Dispatcher.Invoke(new System.Action(() => 
                {                    
                    // Selects the tile's region of the page content.
                    visualBrush.Viewbox = new Rect(printInfo.ViewPoint, printingPageSize);

                    // The tile size is truncated to whole pixels; at 96 dpi one pixel equals one
                    // device-independent unit.
                    renderTargetBitmap = new RenderTargetBitmap((int)printingPageSize.Width, (int)printingPageSize.Height, 96, 96, PixelFormats.Pbgra32);

                    DrawingVisual drawingVisual = new DrawingVisual();

                    using (DrawingContext drawingContext = drawingVisual.RenderOpen())
                    {
                        // Filling a tile-sized rectangle with the brush copies the Viewbox region
                        // at 1:1 scale.
                        drawingContext.DrawRectangle(visualBrush, null, new Rect(printingPageSize));
                    }

                    renderTargetBitmap.Render(drawingVisual);
                     
                    renderTargetBitmap.Freeze();
                }), null);


            Grid pageGrid = new Grid();            

            // The left and top margins place the tile on the page; the right and bottom margins
            // are the space left over in the page-sized grid.
            Image image = new Image
            {
                Margin = new Thickness(printInfo.LeftMargin, printInfo.TopMargin, 0, 0),
                Width = printingPageSize.Width,
                Height = printingPageSize.Height,
                Source = renderTargetBitmap,
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Left
            };

            pageGrid.Background = Brushes.Transparent;
            pageGrid.Width = _pageSize.Width;
            pageGrid.Height = _pageSize.Height;
            pageGrid.Children.Add(image);
            // The grid is not part of any window, so its layout is run by hand before it is handed
            // to the writer.
            pageGrid.Measure(_pageSize);
            pageGrid.Arrange(new Rect(_pageSize));

            return new DocumentPage(pageGrid);
        }

        #region DocumentPaginator implementation

        /// <summary>
        /// Получение визуального содержимого страницы
        /// </summary>
        /// <param name="page">Страница</param>
        private static Panel GetPageXamlContent(Page page)
        {
            return page.PageContent;
        }

        public override bool IsPageCountValid
        {
            // Valid only once Prepare has produced at least one tile.
            get { return _printPagesInfo.Count > 0; }
        }

        public override int PageCount
        {
            get { return _printPagesInfo.Count; }
        }

        public override Size PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return null; }
        }

        #endregion
    }
}
