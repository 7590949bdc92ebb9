/*
 * Prints a loaded report on the client. PrintDoc requests each print page in turn through the
 * document manager and advances when that page's Loaded fires. Once every page is in, PreparePages
 * parses each page's XAML into a Panel, downloads image brushes whose bitmaps have no pixels yet,
 * and passes the panels to a PrintingDialog. Printing then starts from the dialog's print event,
 * or directly in silent mode out of browser, and printDocument_PrintPage is called once per sheet.
 * Each sheet shows either a whole page, scaled, centred or turned, or one tile of a larger page;
 * x, y, sumWidth and sumHeight track the tile between calls.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Printing;
using System.Windows;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Markup;


namespace GarteTo.Reporting.Silverlight.Client.Printing
{
    class PrintClass : Control
    {
        //----------------------
        //     Property
        //-----------------------

        public static readonly DependencyProperty PrintingPageIndentWidthProperty =
                   DependencyProperty.Register("PrintingPageIndentWidth", typeof(double), typeof(PrintClass), null);
        /// <summary>
        /// Tolerance as a fraction of the page width. A page fits the sheet width when printable
        /// width divided by page width is at least 1 minus this value. Tiling adds no more columns
        /// once the uncovered width is no more than this share of the page.
        /// </summary>
        public double PrintingPageIndentWidth
        {
            get { return (double)GetValue(PrintingPageIndentWidthProperty); }
            set { SetValue(PrintingPageIndentWidthProperty, value); }
        }

        public static readonly DependencyProperty PrintingPageIndentHeightProperty =
                   DependencyProperty.Register("PrintingPageIndentHeight", typeof(double), typeof(PrintClass), null);

        /// <summary>
        /// Same tolerance for height; the smaller of the two also rounds the sheet counts in
        /// IsPortraitPage.
        /// </summary>
        public double PrintingPageIndentHeight
        {
            get { return (double)GetValue(PrintingPageIndentHeightProperty); }
            set { SetValue(PrintingPageIndentHeightProperty, value); }
        }

        /// <summary>
        /// Together with out-of-browser hosting, starts printing as soon as pages are ready and
        /// sends it to the default printer.
        /// </summary>
        public bool SilentMode { get; set; }


        private DocumentManager documentManager;
        /// <summary>
        /// One entry per page, each set to 1; PageLoad requests only entries equal to 1.
        /// </summary>
        private int[] pagesToLoad;

        int pagesCount;
        int currentLoadPage;
        /// <summary>
        /// Tile cursor across PrintPage calls: x and y are the top-left of the current tile in page
        /// units. sumWidth is the width printed in this row and sumHeight the height of finished
        /// rows; all four are reset after each report page.
        /// </summary>
        double x = 0;
        double y = 0;
        /// <summary>
        /// Index into the dialog's page panel of the report page being printed.
        /// </summary>
        int printedPageIndex = 0;
        double sumWidth = 0;
        double sumHeight = 0;

        Grid grid;
        StackPanel canvas;


        private PrintingDialog printingDialog;
        public PrintDocument printDocument;

        /// <summary>
        /// True while loading is wanted; cancelling clears it to stop the page chain.
        /// </summary>
        bool isLoadPage;
        bool isFormShow;


        private ScaleToFitMode _scaleToFit;
        public ScaleToFitMode ScaleToFit
        {
            get { return _scaleToFit; }
            set { _scaleToFit = value; }
        }

        private AutoRotateMode _autoRotate;
        public AutoRotateMode AutoRotate
        {
            get { return _autoRotate; }
            set { _autoRotate = value; }
        }


        /// <summary>
        /// Binds the dialog's style, chrome and content-root brush to the named ReportViewer
        /// properties, so changes there reach the dialog.
        /// </summary>
        public PrintClass(int countPages, ReportViewer rv)
        {
            this.pagesToLoad = new int[countPages];
            pagesCount = countPages;
            for (int i = 0; i < pagesToLoad.Length; i++)
                this.pagesToLoad[i] = 1;

            this.PagesLoaded += new EventHandler(PrintClass_PagesLoaded);
            
            
            this.printDocument = new PrintDocument();            
            
            printDocument.PrintPage += new EventHandler<PrintPageEventArgs>(printDocument_PrintPage);
            printDocument.BeginPrint += new EventHandler<BeginPrintEventArgs>(printDocument_BeginPrint);
            printDocument.EndPrint += new EventHandler<EndPrintEventArgs>(printDocument_EndPrint);

          
            printingDialog = new PrintingDialog( rv.ViewManager);
            printingDialog.PrintEvent += new EventHandler(printingDialog_PrintEvent);
            printingDialog.CancelEvent += new EventHandler(printingDialog_CancelEvent);

            Binding styleBinding = new Binding("PrintingDialogStyle");
            styleBinding.Source = rv;
            printingDialog.SetBinding(StyleProperty, styleBinding);

            Binding chromeBrushBinding = new Binding("PrintingDialogChromeBrush");
            chromeBrushBinding.Source = rv;
            printingDialog.SetBinding(PrintingDialog.ChromeProperty, chromeBrushBinding);

            Binding borderBrushBinding = new Binding("PrintingDialogBorderBrush");
            borderBrushBinding.Source = rv;
            printingDialog.SetBinding(PrintingDialog.ContentRootProperty, borderBrushBinding);
        }

        void printDocument_EndPrint(object sender, EndPrintEventArgs e)
        {
            printingDialog.Close();
        }

        void printDocument_BeginPrint(object sender, BeginPrintEventArgs e)
        {
            printingDialog.Show();
            printingDialog.Printing();
        }

        void PrintClass_PagesLoaded(object sender, EventArgs e)
        {
            PreparePages();
        }

        /// <summary>
        /// Stops further page requests. A page already requested still fires Loaded, but
        /// PrintClass_Loaded then neither requests more nor finishes loading.
        /// </summary>
        void printingDialog_CancelEvent(object sender, EventArgs e)
        {
            this.isLoadPage = false;
            printingDialog.Close();
        }

        void printingDialog_PrintEvent(object sender, EventArgs e)
        {
            PrintReport();
        }

        /// <summary>
        /// Out of browser in silent mode, Print gets fallback settings and true to use the default
        /// printer without a dialog; otherwise the system print dialog opens.
        /// </summary>
        private void PrintReport()
        {
          if (this.SilentMode && !System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
          {
            this.printDocument.Print("Report: Silverlight Viewer", new PrinterFallbackSettings(), true);
          }
          else
          {
            this.printDocument.Print("Report: Silverlight Viewer");
          }
        }

        
               
        /// <summary>
        /// A different DocumentManager replaces the previous one, which is disposed. It resets the
        /// load flags from the print page count, along with the cursor and tile state, shows the
        /// dialog with that count and starts the walk at page 0.
        /// </summary>
        public void PrintDoc(DocumentManager dm)
        {
            if (this.documentManager == null)
                this.documentManager = dm;
            else
                if (this.documentManager != dm)
                {
                    this.documentManager.Dispose();
                    this.documentManager = null;
                    this.documentManager = dm;
                }

            this.pagesCount = this.documentManager.PrintDocument.Pages.Count;
            this.pagesToLoad = new int[pagesCount];
            for (int i = 0; i < pagesCount; i++)
                this.pagesToLoad[i] = 1;
            this.printingDialog.Show();
            this.printingDialog.LoadPages(pagesCount);
            this.currentLoadPage = 0;
            this.x = this.y
                = 0;
            this.sumWidth = 0;
            this.sumHeight = 0;
            this.printedPageIndex = 0;
            this.isLoadPage = true;
            this.isFormShow = false;
            PageLoad();
        }
        
        
        
        /// <summary>
        /// Walks from currentLoadPage. A flagged page without content is requested, and the walk
        /// pauses until its Loaded fires. A page already loaded is counted in the dialog and
        /// skipped by recursion. After the last page, loading is marked complete and PagesLoaded
        /// starts preparation.
        /// </summary>
        private void PageLoad()
        {
            if (this.isLoadPage)
                if (this.pagesToLoad[this.currentLoadPage] == 1 && !this.documentManager.PrintDocument.Pages[currentLoadPage].IsLoaded)
                {
                    this.documentManager.PrintLoadPage(currentLoadPage);
                    // IsLoadedEventUnset is true when no handler is attached yet; the check keeps a
                    // second handler from being added to the same page.
                    if (this.documentManager.PrintDocument.Pages[currentLoadPage].IsLoadedEventUnset)
                    {
                        this.documentManager.PrintDocument.Pages[currentLoadPage].Loaded += new EventHandler(PrintClass_Loaded);
                    }
                }
                else
                    if (this.currentLoadPage < this.documentManager.PrintDocument.Pages.Count-1)
                    {
                        printingDialog.PageLoaded();
                        this.currentLoadPage++;
                        PageLoad();
                    }
                    else
                    {
                        printingDialog.pageLoadedComplite();
                        this.PagesLoaded(this, EventArgs.Empty);
                    }

        }

        /// <summary>
        /// Counts the page in the dialog and continues at the next index; on the last page it
        /// finishes loading unless cancelled.
        /// </summary>
        private void PrintClass_Loaded(object obj, EventArgs e)
        {
            this.printingDialog.PageLoaded();


            if (this.currentLoadPage < this.documentManager.PrintDocument.Pages.Count - 1)
            {
                this.currentLoadPage++;
                PageLoad();
            }
            else
            {
                if (this.isLoadPage)
                {
                    printingDialog.pageLoadedComplite();
                    this.PagesLoaded(this, EventArgs.Empty);
                }
            }


        }

        
        private event EventHandler PagesLoaded;
        private List<BitmapImage> _notLoadedImages = new List<BitmapImage>();
        /// <summary>
        /// Parses fresh panels from each page's XAML, separate from each PrintPage's own
        /// PageContent. Setting CreateOptions to None requests the bitmap at once rather than on
        /// first display. A bitmap that still has no pixel width is downloaded by FetchBitmap, and
        /// printing waits until every such download ends.
        /// </summary>
        private void PreparePages()
        {
            this.printingDialog.PreparePages();
            this.items = new Panel[pagesToLoad.Length];

            for (int i = 0; i < pagesToLoad.Length; i++)
            {                
                this.items[i] = XamlReader.Parse(documentManager.PrintDocument.Pages[i].XamlContent) as Panel;
            }

            this._notLoadedImages.Clear();
            foreach (var panel in items)
            {
                // Descendents walks each panel's visual tree depth first.
                var visuals = from element in panel.Descendents() where element is Rectangle select element;
                foreach (var uie in visuals.OfType<Rectangle>())
                {
                    var ibrush = uie.Fill as ImageBrush;
                    if (ibrush != null)
                    {
                        var source = ibrush.ImageSource as BitmapImage;
                        if (source != null)
                        {
                            source.CreateOptions = BitmapCreateOptions.None;       

                            if (source.PixelWidth <= 0)
                            {
                                _notLoadedImages.Add(source);
                            }
                        }
                    }
                }                  
            }

            if (_notLoadedImages.Count > 0)
            {
                this._notLoadedImages.ForEach(bmp => this.FetchBitmap(bmp, bmp.UriSource));
            }
            else
            {
                this.ExecutePrinting();
            }
        }

        /// <summary>
        /// The dialog lays out the panels and asks for confirmation; in silent out-of-browser mode
        /// printing starts right away.
        /// </summary>
        private void ExecutePrinting()
        {
            this.printingDialog.CreatePage(this.items);

            this.printingDialog.ConfirmPrint();
            
            if (this.SilentMode && !System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                this.PrintReport();
            }
        }

        /// <summary>
        /// Copies the downloaded image into a MemoryStream and uses it as the bitmap's source. The
        /// bitmap leaves the pending list even when the download fails, so a failed image stays
        /// empty but does not hold up printing. Whichever download finishes last starts
        /// ExecutePrinting.
        /// </summary>
        public void FetchBitmap( BitmapImage bmp, Uri uri)
        {
            var client = new WebClient();
            OpenReadCompletedEventHandler callback = null;
            callback = (sender, e) =>
            {
                // Detaches itself, so this client raises it only once.
                client.OpenReadCompleted -= callback;
                if (e.Error == null)
                {
                    Stream newStream = e.Result;                    
                    MemoryStream ms = new MemoryStream();    
                    newStream.CopyTo(ms);
                    bmp.BeginInit();
                    bmp.StreamSource = ms;
                    bmp.EndInit();
                }
                _notLoadedImages.Remove(bmp);
                lock (_notLoadedImages)
                {
                    if (_notLoadedImages.Count == 0)
                    {
                        this.ExecutePrinting();
                    }
                }
            };
            client.OpenReadCompleted += callback;
            client.OpenReadAsync(uri);
        }


        Panel[] items;



        /// <summary>
        /// HasMorePages starts as whether report pages follow this one and is saved in saveHasMore.
        /// Tiling overrides it while tiles of this page remain, and the saved value is restored
        /// after the last tile.
        /// </summary>
        void printDocument_PrintPage(object sender, PrintPageEventArgs pe)
        {
            int countPage = this.printingDialog._page_panel.Children.Count;
            if (this.printedPageIndex < countPage - 1)
            {
                pe.HasMorePages = true;
                this.saveHasMore = true;
            }
            else
            {
               pe.HasMorePages = false;
               this.saveHasMore = false;
            }
                            
                // One child per report page; a child that is not a Panel ends this call with no
                // page visual.
                Panel canvas = this.printingDialog._page_panel.Children[printedPageIndex] as Panel;
                if(canvas == null)
                    return;
                // Portrait
                if (this.IsPortraitPage(pe, canvas))
                    if // Page Fit
                    ( 
                     (this.ScaleToFit == ScaleToFitMode.Auto 
                     || 
                     this.ScaleToFit == ScaleToFitMode.ShrinkToFit)
                      || 
                      (pe.PrintableArea.Width / canvas.ActualWidth >= (1d - this.PrintingPageIndentWidth)) 
                      && 
                      (pe.PrintableArea.Height / canvas.ActualHeight >= (1d - this.PrintingPageIndentHeight))
                    )
                    {
                        // Fit example: printable 700 by 1000, page 720 by 1020, indents 0.05 give
                        // 0.972 and 0.980, both at least 0.95, so the page prints whole. && binds
                        // before ||, so Auto or ShrinkToFit always prints whole.
                        this.PrintOnePage(pe, printingDialog._page_panel.Children[printedPageIndex]);

                        // Clears the tile state so the next report page starts at its top-left.
                        this.x = this.y
                            = this.sumWidth = this.sumHeight = 0d;
                        printedPageIndex++;
                    }
                    else // Pagination
                    {
                        // PrintMorePage returns false on this page's last tile; only then does the
                        // index advance.
                        if (!this.PrintMorePage(pe, this.printingDialog._page_panel.Children[printedPageIndex], pe.HasMorePages))
                        {
                            // LimitCounter set false on the last tile; the saved value says
                            // whether other report pages follow.
                            pe.HasMorePages = this.saveHasMore;
                            this.x = this.y
                                = this.sumWidth = this.sumHeight = 0d;
                            printedPageIndex++;
                        } 
                    }
                //Landscape
                else
                    if  // Page Fit
                    (
                    (this.ScaleToFit == ScaleToFitMode.Auto 
                    || 
                    this.ScaleToFit == ScaleToFitMode.ShrinkToFit)
                    ||
                    (pe.PrintableArea.Width / canvas.ActualHeight >= (1d - this.PrintingPageIndentWidth)) 
                    &&
                    (pe.PrintableArea.Height / canvas.ActualWidth >= (1d - this.PrintingPageIndentHeight))
                    )
                    {

                        // For a turned page the fit test compares printable width with page height
                        // and printable height with page width.
                        this.PrintOnePageRotated(pe, this.printingDialog._page_panel.Children[printedPageIndex]);

                        this.x = this.y
                            = this.sumWidth = this.sumHeight = 0d;
                        printedPageIndex++;
                    }
                    else // Pagination
                    {
                        if (!(this.PrintMorePageRotated(pe, this.printingDialog._page_panel.Children[printedPageIndex], pe.HasMorePages)))
                        {
                            pe.HasMorePages = this.saveHasMore;
                            this.x = this.y
                                = this.sumWidth = this.sumHeight = 0d;
                            printedPageIndex++;
                        }
                    }          
        }


        /// <summary>
        /// AlwaysRotate and NoRotate decide directly. With Auto or ShrinkToFit, the page stays
        /// upright when it and the sheet share an orientation. Otherwise sheets are counted for
        /// each way, rounding a ratio up unless its fraction is below the smaller indent. Example:
        /// page 1500 by 1000, area 700 by 1000, offset 0.05. Upright, 2.14 becomes 3 and 1.0 stays
        /// 1, so 3 sheets; turned, 1.43 and 1.5 each become 2, so 4. The page stays upright. With
        /// ExpandToFit a tie uses the orientation match.
        /// </summary>
        private bool IsPortraitPage(PrintPageEventArgs pe, Panel canvas)
        {
            var offset = Math.Min(this.PrintingPageIndentHeight, this.PrintingPageIndentWidth);

            if (this.AutoRotate == AutoRotateMode.AlwaysRotate)
            {
                return false;
            }
            else if (this.AutoRotate == AutoRotateMode.NoRotate)
            {
                return true;
            }
            else if (ScaleToFit == ScaleToFitMode.Auto || ScaleToFit == ScaleToFitMode.ShrinkToFit)
            {
                return (pe.PrintableArea.Height / pe.PrintableArea.Width < 1.0D) == (canvas.ActualHeight / canvas.ActualWidth < 1.0d);
            }
            else
            {
                var uprightSheetCount = 0;
                var rotatedSheetCount = 0;

                var x1 = 0;
                var y1 = 0;

                double x = canvas.ActualWidth / pe.PrintableArea.Width;
                var xint = (int)x;
                x1 = Math.Abs(xint - x) < offset ? xint : xint + 1;

                double y = canvas.ActualHeight / pe.PrintableArea.Height;
                var yint = (int)y;
                y1 = Math.Abs(yint - y) < offset ? yint : yint + 1;

                uprightSheetCount = x1 * y1;


                x = canvas.ActualHeight / pe.PrintableArea.Width;
                xint = (int)x;
                x1 = Math.Abs(xint - x) < offset ? xint : xint + 1;


                y = canvas.ActualWidth / pe.PrintableArea.Height;
                yint = (int)y;
                y1 = Math.Abs(yint - y) < offset ? yint : yint + 1;


                rotatedSheetCount = x1 * y1;



                if (this.ScaleToFit == ScaleToFitMode.ExpandToFit && rotatedSheetCount == uprightSheetCount)
                    return (pe.PrintableArea.Height / pe.PrintableArea.Width < 1.0D) == (canvas.ActualHeight / canvas.ActualWidth < 1.0d);
                else
                    return uprightSheetCount <= rotatedSheetCount;

            }
        }

        /// <summary>
        /// Rotates -90 degrees about the given centre, then shifts. Callers pass half the panel
        /// width for both coordinates, which puts a w by h panel in the box from (0,0) to (h,w),
        /// its top-right corner at the origin.
        /// </summary>
        private Transform GetLandscapeTransform(double centerX, double centerY, double shiftX, double shiftY)
        {
            var landscapeTransform = new TransformGroup();
            landscapeTransform.Children.Add(new RotateTransform() { Angle = -90, CenterX = centerX, CenterY = centerY });
            landscapeTransform.Children.Add(new TranslateTransform() { X = shiftX, Y = shiftY });
            return landscapeTransform;

        }
        
        /// <summary>
        /// The scale maps the page width onto the printable height when the page is wider than
        /// tall, or the page height onto the printable width otherwise. It applies for Auto, for
        /// ExpandToFit when enlarging and for ShrinkToFit when reducing. In any other case the page
        /// prints unscaled, centred by half its overflow and clipped to one printable area plus one
        /// unit.
        /// </summary>
        private void PrintOnePageRotated(PrintPageEventArgs pe, UIElement uIElement)
        {
            Thickness thickness = pe.PageMargins;
            Size printableSize = pe.PrintableArea;

            Panel panel = uIElement as Panel;
            double indent = 1d;

            double scale;
            if (panel.ActualWidth > panel.ActualHeight)
            {
             scale = pe.PrintableArea.Height / panel.ActualWidth;
            }
            else
            {
               scale = pe.PrintableArea.Width / panel.ActualHeight;
            }

            if (ScaleToFit == ScaleToFitMode.Auto || (ScaleToFit == ScaleToFitMode.ExpandToFit && scale > 1.0d)
                      || (ScaleToFit == ScaleToFitMode.ShrinkToFit && scale < 1.0d))
            {
                var tarnsform = new TransformGroup();
                // The rotation comes first in the group, so the turned page is then scaled about
                // the origin.
                tarnsform.Children.Add(new RotateTransform() { Angle = -90, CenterX = panel.ActualWidth / 2d, CenterY = panel.ActualWidth / 2d });
                tarnsform.Children.Add(new ScaleTransform { CenterX = 0, ScaleX = scale, ScaleY = scale, CenterY = 0 });

                uIElement.RenderTransform = tarnsform;
            }
            else
            {
                double maxX = ((panel.ActualHeight - printableSize.Width - thickness.Right - thickness.Left) / 2d);
                double minY = ((panel.ActualWidth - printableSize.Height - thickness.Bottom - thickness.Top) / 2d);

                var clip = new RectangleGeometry();
                clip.Rect = new Rect(thickness.Top + minY, thickness.Right + maxX, printableSize.Height + indent, printableSize.Width + indent);

                uIElement.RenderTransform = GetLandscapeTransform(panel.ActualWidth / 2d, panel.ActualWidth / 2d,
                    -maxX - thickness.Right, -minY - thickness.Top);
                uIElement.Clip = clip;
            }

            pe.PageVisual = uIElement;
        }

        /// <summary>
        /// Same choice without rotation. For example, a 600 by 1200 page on a 700 by 1000 area is
        /// taller than wide, so the scale is 1000/1200, about 0.83, giving 500 by 1000.
        /// </summary>
        private void PrintOnePage(PrintPageEventArgs pe, UIElement uIElement)
        {
            Thickness thickness = pe.PageMargins;
            Size printableSize = pe.PrintableArea;

            Panel panel = uIElement as Panel;
            double indent = 1.0d;

            double scale = 1.0d;
            if (panel.ActualWidth > panel.ActualHeight)
            {
                scale = pe.PrintableArea.Width / panel.ActualWidth;
            }
            else
            {
                scale = pe.PrintableArea.Height / panel.ActualHeight;
            }

            if (ScaleToFit == ScaleToFitMode.Auto || (ScaleToFit == ScaleToFitMode.ExpandToFit && scale > 1d)
                      || (ScaleToFit == ScaleToFitMode.ShrinkToFit && scale < 1d))
            {
                uIElement.RenderTransform = new ScaleTransform
                    {
                        CenterX = 0,
                        ScaleX = scale,
                        ScaleY = scale,
                        CenterY = 0
                    };

            }
            else
            {
                // Half the overflow past the printable area and margins. Page width 800, printable
                // 700 and margins of 20 each give 30, so the clip starts at 50, and the shift of
                // -50 puts that edge at the sheet origin.
                double maxX = ((panel.ActualWidth - printableSize.Width - thickness.Right - thickness.Left) / 2d);
                double maxY = ((panel.ActualHeight - printableSize.Height - thickness.Bottom - thickness.Top) / 2d);


                var clip = new RectangleGeometry();
                clip.Rect = new Rect(thickness.Right + maxX, thickness.Top + maxY, printableSize.Width + indent, printableSize.Height + indent);


                uIElement.RenderTransform = new TranslateTransform()
                {
                    X = (-maxX - thickness.Right),
                    Y = (-maxY - thickness.Top)
                };

                uIElement.Clip = clip;

            }
                pe.PageVisual = uIElement;
        }

        /// <summary>
        /// Adds one printable width to sumWidth and clips at (y, x) with the printable size
        /// swapped. The turned panel is then shifted so that tile lands on the sheet. LimitCounter
        /// gets the panel width and height swapped to match the turn, and its return value says
        /// whether more tiles of this page remain.
        /// </summary>
        private bool PrintMorePageRotated(PrintPageEventArgs pe, UIElement uIElement, bool hasMore)
        {
            bool result = false;

            Thickness thickness = pe.PageMargins;
            Size printableSize = pe.PrintableArea;

            this.sumWidth = this.sumWidth + printableSize.Width;


            
            Panel p = uIElement as Panel;

            var clip = new RectangleGeometry();
            clip.Rect = new Rect(y, x, printableSize.Height + 1, printableSize.Width + 1);


            // The vertical shift counts back from the panel width less one printable height, and
            // also less y once rows have advanced.
            double lY = 0;
            if (y != 0)
                lY = p.ActualWidth - printableSize.Height - y;
            else
                lY = p.ActualWidth - printableSize.Height;



            p.RenderTransform = this.GetLandscapeTransform(p.ActualWidth / 2d, p.ActualWidth / 2d,
                    -x,
                    -lY);

            result = LimitCounter(pe, p.ActualWidth, p.ActualHeight);
         
            p.Clip = clip;

            pe.PageVisual = p;

            return result;

        }

        /// <summary>
        /// Moves the tile cursor and returns, and sets in HasMorePages, whether another tile
        /// follows. Example: page 1500 by 1000, area 700 by 1000, indents 0.05. After tile one,
        /// 1500 &gt; 775, so x becomes 700; after tile two, 1500 &gt; 1475, so x becomes 1400.
        /// After tile three, 1500 ≤ 2175 starts a new row; then 1000 ≤ 1050 ends the page after
        /// three tiles.
        /// </summary>
        private bool LimitCounter(PrintPageEventArgs pe, double printPanelActualHeight, double printPanelActualWidth)
        {
            Size printableSize = pe.PrintableArea;
            bool hasMorePages = false;

            if (printPanelActualWidth > this.sumWidth + printPanelActualWidth * this.PrintingPageIndentWidth)
            {
                this.x += printableSize.Width;
                pe.HasMorePages = true;
                hasMorePages = true;
            }
            else
            {
                this.x = 0;
                this.sumWidth = 0;
                this.sumHeight += printableSize.Height;
                if (printPanelActualHeight > sumHeight + printPanelActualHeight * this.PrintingPageIndentHeight)
                {
                    this.y = this.y + printableSize.Height;
                    pe.HasMorePages = true;
                    hasMorePages = true;
                }
                else
                {
                    pe.HasMorePages = false;
                    hasMorePages = false;
                }
            }
            return hasMorePages;
        }

        /// <summary>
        /// Whether report pages follow the current one, kept while tiling overrides HasMorePages.
        /// </summary>
        bool saveHasMore = false;
        /// <summary>
        /// Clips the panel at (x, y) to one printable area plus one unit and shifts it by (-x, -y),
        /// so that tile sits at the sheet origin. LimitCounter then moves the cursor, and the
        /// return value says whether more tiles remain.
        /// </summary>
        private bool PrintMorePage(PrintPageEventArgs pe, UIElement uIElement, bool hasMore)
        {
            bool result = false;

            Thickness thickness = pe.PageMargins;
            Size printableSize = pe.PrintableArea;

            this.sumWidth = this.sumWidth + printableSize.Width;



            Panel p = uIElement as Panel;

            var clip = new RectangleGeometry();
            clip.Rect = new Rect(x, y, printableSize.Width + 1, printableSize.Height + 1);





            p.RenderTransform = new TranslateTransform()
            {
                X = (-x),
                Y = (-y)
            };

            result = LimitCounter(pe, p.ActualHeight, p.ActualWidth);


            p.Clip = clip;

            pe.PageVisual = p;

            return result;

        }
    }


    //---------------
    public static class VisualTreeEnumeration
    {
        /// <summary>
        /// Yields every visual descendant of root, depth first with each child before its own
        /// children; root itself is excluded. The walk is lazy and reads the tree as the caller
        /// iterates.
        /// </summary>
        public static IEnumerable<DependencyObject> Descendents(this DependencyObject root)
        {
            int count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(root, i);
                yield return child;
                foreach (var descendent in Descendents(child))
                    yield return descendent;
            }
        }
    }



}
