/*
 * Prints the report's print pages in two phases. PrintDoc walks the print pages one at a time,
 * asking the document manager to load each missing page and resuming from that page's Loaded event
 * while the printing dialog shows progress; after the last page, PagesLoaded runs PreparePages,
 * which builds one panel per page and hands them to the dialog. Confirming in the dialog starts
 * the print job, whose PrintPage handler prints the dialog's panels in order: one sheet per page
 * when it fits within the indent tolerance, otherwise a grid of tiles. Tile offsets and the page
 * index are fields shared between PrintPage calls, reset whenever a page is finished.
 */
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Printing;
using System.Windows;
using GarteTo.ReportingServices.Viewer.Client.Printing;

namespace GarteTo.ReportingServices.Viewer.Client.Printing
{
    internal class PrintClass : Control
    {
        /// <summary>
        /// Kept across print runs; PrintDoc disposes it when a different manager is passed in.
        /// </summary>
        private DocumentManager documentManager;
        /// <summary>
        /// One entry per print page; PageLoad only loads pages whose entry is 1, and both the
        /// constructor and PrintDoc set every entry to 1.
        /// </summary>
        protected int[] pagesToLoad;
        protected int CountPages;
        protected int currentLoadPage;
        /// <summary>
        /// Offset of the current tile inside the page panel, in the panel's own coordinates: x
        /// moves along a row, y down the rows. Only tiled printing moves them.
        /// </summary>
        protected double x;
        protected double y;
        /// <summary>
        /// Index into the dialog's page panel children of the page being printed; it advances only
        /// after that page's last sheet.
        /// </summary>
        protected int _curentPageIndex;
        /// <summary>
        /// Printable width covered so far in the current row, and printable height covered by
        /// finished rows; compared with the panel size to decide whether another tile is needed.
        /// </summary>
        protected double sumWidth;
        protected double sumHeight;
        protected PrintingDialog printingDialog;
        public PrintDocument pd;

        /// <summary>
        /// Tolerance as a fraction of the page size. A page up to this fraction larger than the
        /// printable area still goes on one sheet, and tiling stops once no more than this fraction
        /// is left uncovered. With 0.05, a 780-wide page fits a 750-wide area, since 750 / 780 ≈
        /// 0.96 ≥ 0.95.
        /// </summary>
        public static readonly DependencyProperty PrintingPageIndentWidthProperty = DependencyProperty.Register("PrintingPageIndentWidth",
    typeof(double),
    typeof(PrintClass), null);

        public double PrintingPageIndentWidth
        {
            get { return (double)GetValue(PrintingPageIndentWidthProperty); }
            set { SetValue(PrintingPageIndentWidthProperty, value); }
        }

        /// <summary>
        /// Vertical counterpart of PrintingPageIndentWidth, applied to heights.
        /// </summary>
        public static readonly DependencyProperty PrintingPageIndentHeightProperty = DependencyProperty.Register("PrintingPageIndentHeight",
    typeof(double),
    typeof(PrintClass), null);

        public double PrintingPageIndentHeight
        {
            get { return (double)GetValue(PrintingPageIndentHeightProperty); }
            set { SetValue(PrintingPageIndentHeightProperty, value); }
        }

        /// <summary>
        /// True while a load run is active; cancelling clears it, which stops PageLoad and keeps
        /// PrintClass_Loaded from raising PagesLoaded.
        /// </summary>
        protected bool isLoadPage = false;
        protected Panel[] items;
        /// <summary>
        /// HasMorePages as set by page position alone. It is restored after tiling, because
        /// PrintMorePage sets HasMorePages to false on a page's last tile even when later pages
        /// remain.
        /// </summary>
        protected bool saveHasMore;
        #region events
        /// <summary>
        /// Raised once every print page is loaded; the constructor wires it to PreparePages.
        /// </summary>
        private event EventHandler PagesLoaded;
        #endregion

        #region Constructor
        /// <summary>
        /// countPages only sizes the initial load flags, and PrintDoc rebuilds them from the print
        /// page count. The dialog's style, chrome and border brush are bound to the viewer's
        /// properties, so they follow later changes there.
        /// </summary>
        public PrintClass(int countPages, ReportViewer rv)
        {
            pagesToLoad = new int[countPages];
            this.CountPages = countPages;
            for (int i = 0; i < this.pagesToLoad.Length; i++)
            {
                this.pagesToLoad[i] = 1;
            }
            this.PagesLoaded += new EventHandler(PrintClass_PagesLoaded);
            this.pd = new PrintDocument();
            this.pd.PrintPage += new EventHandler<PrintPageEventArgs>(pd_PrintPage);
            this.pd.BeginPrint += new EventHandler<BeginPrintEventArgs>(pd_BeginPrint);
            this.pd.EndPrint += new EventHandler<EndPrintEventArgs>(pd_EndPrint);
            this.printingDialog = new PrintingDialog(rv.ViewManager);
            printingDialog.PrintEvent += new EventHandler(printingDialog_PrintEvent);
            printingDialog.CancelEvent += new EventHandler(printingDialog_CancelEvent);
            System.Windows.Data.Binding binding = new System.Windows.Data.Binding("PrintingDialogStyle");
            binding.Source = rv;
            printingDialog.SetBinding(PrintingDialog.StyleProperty, binding);

            System.Windows.Data.Binding chromeBinding = new System.Windows.Data.Binding("PrintingDialogChromeBrush");
            chromeBinding.Source = rv;
            printingDialog.SetBinding(PrintingDialog.ChromeProperty, chromeBinding);

            System.Windows.Data.Binding contentRootBinding = new System.Windows.Data.Binding("PrintingDialogBorderBrush");
            contentRootBinding.Source = rv;
            printingDialog.SetBinding(PrintingDialog.ContentRootProperty, contentRootBinding);
        }
        #endregion

        #region header
        private void pd_EndPrint(object sender, EndPrintEventArgs e)
        {
            this.printingDialog.Close();
        }

        private void pd_BeginPrint(object sender, BeginPrintEventArgs e)
        {
            // The dialog stays open in its printing state for the length of the job; pd_EndPrint
            // closes it.
            this.printingDialog.Show();
            this.printingDialog.Printing();
        }

        private void PrintClass_PagesLoaded(object sender, EventArgs e)
        {
            this.PreparePages();
        }

        private void printingDialog_CancelEvent(object sender, EventArgs e)
        {
            // Clearing the flag first means a page that finishes loading after the cancel won't
            // restart the chain or raise PagesLoaded.
            this.isLoadPage = false;
            this.printingDialog.Close();
        }

        private void printingDialog_PrintEvent(object sender, EventArgs e)
        {
            // Starts the print job; pd_BeginPrint, one pd_PrintPage call per sheet and pd_EndPrint
            // follow.
            this.pd.Print("Report: Silverlight Viewer");
        }
        #endregion
        #region части код в событии Print
        /// <summary>
        /// Starts a print run for dm. A manager that differs from the previous one replaces it, and
        /// the old one is disposed first. The load flags are rebuilt from the print page count, the
        /// tile state and page index are reset, and loading starts at page 0. From then on, page
        /// Loaded events drive the run.
        /// </summary>
        public void PrintDoc(DocumentManager dm)
        {
            if (this.documentManager == null)
                this.documentManager = dm;
            else if (this.documentManager != dm)
            {
                this.documentManager.Dispose();
                this.documentManager = null;
                this.documentManager = dm;
            }

                this.CountPages = this.documentManager.PrintDocument.PrintPages.Count;
                this.pagesToLoad = new int[this.CountPages];

                for (int i = 0; i < this.pagesToLoad.Length; i++)
                {
                    this.pagesToLoad[i] = 1;
                }
                
            this.printingDialog.Show();
            this.printingDialog.LoadPages(this.CountPages);
            this.currentLoadPage = 0;
            this.x = 0.0;
            this.y = 0.0;
            this.sumWidth = 0.0;
            this.sumHeight = 0.0;
            this._curentPageIndex = 0;
            this.isLoadPage = true;
            this.PageLoad();
        }

        /// <summary>
        /// Moves through the print pages from currentLoadPage. A page that still needs loading is
        /// requested and the method returns, to go on in PrintClass_Loaded. Loaded pages are
        /// skipped by recursion, and reaching the last index raises PagesLoaded. With three pages
        /// where only page 1 is loaded, page 0 is requested; its Loaded leads here, page 1 is
        /// skipped and page 2 requested; page 2's Loaded raises PagesLoaded.
        /// </summary>
        private void PageLoad()
        {
            if (this.isLoadPage)
            {
                if (this.pagesToLoad[this.currentLoadPage] == 1 && !(this.documentManager.PrintDocument.PrintPages[this.currentLoadPage].IsLoaded))
                {
                    this.documentManager.PrintLoadPage(this.currentLoadPage);

                    // The handler is attached only when none is present, so a page reused in a
                    // later run doesn't call PrintClass_Loaded twice. The page's XamlContent
                    // setter raises Loaded.
                    if (this.documentManager.PrintDocument.PrintPages[this.currentLoadPage].IsLoadedEventUnset)
                    {
                        this.documentManager.PrintDocument.PrintPages[this.currentLoadPage].Loaded += new EventHandler(PrintClass_Loaded);
                    }
                }
                else if (this.currentLoadPage < this.documentManager.PrintDocument.PrintPages.Count - 1)
                {
                    this.printingDialog.PageLoaded();
                    this.currentLoadPage++;
                    PageLoad();
                }
                else
                {
                    this.printingDialog.pageLoadedComplite();
                    this.PagesLoaded(this, new EventArgs());
                }
            }
        }

        //окончание загрузки страницы
        private void PrintClass_Loaded(object obj, EventArgs e)
        {
            // Runs when a requested page has loaded. It counts the page in the dialog, then moves
            // on to the next page, or after the last page ends the run unless it was cancelled
            // meanwhile.
            this.printingDialog.PageLoaded();
            if (this.currentLoadPage < this.documentManager.PrintDocument.PrintPages.Count - 1)
            {
                this.currentLoadPage++;
                PageLoad();
            }
            else
            {
                if (this.isLoadPage)
                {
                    this.printingDialog.pageLoadedComplite();
                    this.PagesLoaded(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Builds one panel per print page by wrapping the page's XAML in a Grid that declares the
        /// namespaces the content uses. Minimum sizes come from the viewed document's page at the
        /// same index, so both page lists must be at least as long as the load flags. The panels go
        /// to the dialog, which then asks for confirmation.
        /// </summary>
        private void PreparePages()
        {
            this.printingDialog.PreparePages();
            // The array is reused when the page count matches; otherwise the old slots are cleared
            // and a new array of the right length is made.
            if (this.items == null)
                this.items = new Panel[pagesToLoad.Length];
            else if (this.items.Length != pagesToLoad.Length)
            {
                for (int i = 0; i < this.items.Length; i++)
                {
                    this.items[i] = null;
                }
                this.items = new Panel[pagesToLoad.Length];
            }
            var listPages = this.documentManager.Document.Pages;
            for (int i = 0; i < this.pagesToLoad.Length; i++)
            {
                this.items[i] = null;
                this.items[i] = XamlReader.Parse("<Grid xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib' xmlns:local='clr-namespace:GarteTo.ReportingServices.Viewer.Client.Extenders;assembly=GarteTo.ReportingServices.Viewer.Client'>" + documentManager.PrintDocument.PrintPages[i].XamlContent + "</Grid>") as Panel;
                this.items[i].MinHeight = listPages[i].Height;
                this.items[i].MinWidth = listPages[i].Width;
            }
            this.printingDialog.CreatePage(this.items);
            this.printingDialog.ConfirmPrint();
        }
        #endregion
        #region behavior
        /// <summary>
        /// Called by the print job once per sheet to print the dialog's panel at _curentPageIndex.
        /// HasMorePages first reflects whether later panels exist. A panel within the indent
        /// tolerance goes on one sheet. Otherwise PrintMorePage prints one tile per call, and the
        /// index stays put until it reports the last tile.
        /// </summary>
        protected virtual void pd_PrintPage(object sender, PrintPageEventArgs pe)
        {
            int countPage = this.printingDialog._page_panel.Children.Count;

            if (this._curentPageIndex < countPage - 1)
            {
                pe.HasMorePages = true;
                this.saveHasMore = true;
            }
            else
            {
                pe.HasMorePages = false;
                this.saveHasMore = false;
            }
            Panel item = this.printingDialog._page_panel.Children[this._curentPageIndex] as Panel;

            if (item != null)
            {
                // Both ratios must reach 1 - indent. With indent 0.05 and a 750 × 1000 area, an
                // 800-wide page gives 0.9375 and is tiled.
                if (pe.PrintableArea.Width / item.ActualWidth >= 1 - this.PrintingPageIndentWidth)
                {
                    if (pe.PrintableArea.Height / item.ActualHeight >= 1 - this.PrintingPageIndentHeight)
                    {
                        this.PrintOnePage(pe, this.printingDialog._page_panel.Children[this._curentPageIndex]);
                        this.x = 0;
                        this.y = 0;
                        this.sumWidth = 0;
                        this.sumHeight = 0;
                        this._curentPageIndex++;
                    }
                    else
                    {
                        // A false result means the tile just printed was the page's last: restore
                        // HasMorePages from page position, reset the tile state and move to the
                        // next page.
                        if (!this.PrintMorePage(pe, this.printingDialog._page_panel.Children[this._curentPageIndex], pe.HasMorePages))
                        {
                            pe.HasMorePages = this.saveHasMore;
                            this.x = 0;
                            this.y = 0;
                            this.sumWidth = 0;
                            this.sumHeight = 0;
                            this._curentPageIndex++;
                        }
                    }
                }
                else
                {
                    if (!this.PrintMorePage(pe, this.printingDialog._page_panel.Children[this._curentPageIndex], pe.HasMorePages))
                    {
                        pe.HasMorePages = this.saveHasMore;
                        this.x = 0;
                        this.y = 0;
                        this.sumWidth = 0;
                        this.sumHeight = 0;
                        this._curentPageIndex++;
                    }
                }
            }

        }

        /// <summary>
        /// Puts the whole element on one sheet, shifted by the extra margins and clipped to the
        /// printable area left after them. The clip is in the element's own coordinates, so it
        /// starts at 0,0 and moves with the translation.
        /// </summary>
        protected virtual void PrintOnePage(PrintPageEventArgs pe, UIElement uIElement)
        {
            Thickness ptThickness = pe.PageMargins;
            Size ps = pe.PrintableArea;

            RectangleGeometry rect = new RectangleGeometry();
            Rect clipRect = DetectClipRectangle(pe.PageMargins, pe.PrintableArea);

            uIElement.RenderTransform = new TranslateTransform { X = clipRect.X, Y = clipRect.Y };
            rect.Rect = new Rect(0, 0, clipRect.Width, clipRect.Height);
            uIElement.Clip = rect;
            pe.PageVisual = uIElement as UIElement;
        }

        /// <summary>
        /// Returns how much of each document margin the printer's own margin doesn't already cover,
        /// never below 0; MarginLeft 20 with a printer left margin of 15 gives 5. When rotated, the
        /// document's top, left, bottom and right margins are set against the printer's left, top,
        /// right and bottom, as for a page turned by -90 degrees.
        /// </summary>
        protected Thickness GetExtraPageMargins(Thickness printerPageMargins, bool isRotated)
        {
            if (isRotated)
            {
                return new Thickness(
                    Math.Max(this.documentManager.Document.MarginTop - printerPageMargins.Left, 0),
                    Math.Max(this.documentManager.Document.MarginLeft - printerPageMargins.Top, 0),
                    Math.Max(this.documentManager.Document.MarginBottom - printerPageMargins.Right, 0),
                    Math.Max(this.documentManager.Document.MarginRight - printerPageMargins.Bottom, 0));
            }
            return new Thickness(
                Math.Max(this.documentManager.Document.MarginLeft - printerPageMargins.Left, 0),
                Math.Max(this.documentManager.Document.MarginTop - printerPageMargins.Top, 0),
                Math.Max(this.documentManager.Document.MarginRight - printerPageMargins.Right, 0),
                Math.Max(this.documentManager.Document.MarginBottom - printerPageMargins.Bottom, 0));
        }
        protected Rect DetectClipRectangle(Thickness printerPageMargins, Size printerPageSize)
        {
            return this.DetectClipRectangle(printerPageMargins, printerPageSize, false);
        }
        /// <summary>
        /// The clip starts at the extra left and top margins and spans what is left of the
        /// printable area; for a 750 × 1000 area with extra margins 5, 10, 0, 0 it is (5, 10, 745,
        /// 990).
        /// </summary>
        protected Rect DetectClipRectangle(Thickness printerPageMargins, Size printerPageSize, bool isRotated)
        {
            Thickness extraMargins = this.GetExtraPageMargins(printerPageMargins, isRotated);
            Size clipSize = new Size(printerPageSize.Width - extraMargins.Left - extraMargins.Right,
                    printerPageSize.Height - extraMargins.Top - extraMargins.Bottom);
            Rect clipRect = new Rect(new Point(extraMargins.Left, extraMargins.Top), clipSize);

            return clipRect;
        }

        /// <summary>
        /// Prints the tile at x, y and then advances along the row until the uncovered width is no
        /// more than the indent fraction, then goes to the next row. Returns true while tiles
        /// remain. For a 1600 × 1000 panel, a 750 × 1000 area and indent 0.05, covered widths 750
        /// and 1500 are both below 1600 - 80. At 2250 the row ends, and 1000 &gt; 1000 + 50 fails,
        /// so the page takes three sheets.
        /// </summary>
        protected virtual bool PrintMorePage(PrintPageEventArgs pe, UIElement uIElement, bool hasMore)
        {
            bool isNotAllPagePrint = false;
            Thickness ptThickness = pe.PageMargins;
            Size ps = pe.PrintableArea;
            sumWidth += ps.Width;
            Panel canvas = uIElement as Panel;
            RectangleGeometry rect = new RectangleGeometry();
            rect.Rect = new Rect(this.x, this.y, ps.Width + 1, ps.Height + 1);
            // The clip and the translation use the offsets before they are advanced below, so this
            // call prints the current tile. The clip is one unit larger than the printable area
            // each way.
            canvas.RenderTransform = new TranslateTransform { X = -x, Y = -y };

            if (canvas.ActualWidth > sumWidth + canvas.ActualWidth * this.PrintingPageIndentWidth)
            {
                x += ps.Width;
                pe.HasMorePages = true;
                isNotAllPagePrint = true;
            }
            else
            {
                x = 0;
                sumWidth = 0;
                sumHeight += ps.Height;

                if (canvas.ActualHeight > sumHeight + canvas.ActualHeight * this.PrintingPageIndentHeight)
                {
                    y += ps.Height;
                    pe.HasMorePages = true;
                    isNotAllPagePrint = true;
                }
                else
                {
                    pe.HasMorePages = false;
                    isNotAllPagePrint = false;
                }
            }
            canvas.Clip = rect;
            pe.PageVisual = canvas as UIElement;
            return isNotAllPagePrint;
        }
        #endregion
    }
}
