/*
 * Prints a report in three stages: load every print page in order, parse each page's XAML into
 * panels for the printing dialog to lay out, then tile that laid-out panel across printed sheets.
 * PrintDoc starts the chain, and PageLoad and PrintClass_Loaded move currentLoadPage forward one
 * page at a time. After the last page, the private PagesLoaded event runs PreparePages. The
 * dialog's Print button calls PrintDocument.Print, whose PrintPage callback slices the dialog's
 * _page_panel using the shared offsets that PrintDoc resets. Cancelling clears isLoadPage, which
 * stops the loading chain.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Printing;
using System.Windows.Markup;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client.Printing
{
    internal class PrintClass : Control
    {
        public PrintDocument pd;
        DocumentManager documentManager;
        /// <summary>
        /// One entry per print page, each set to 1 to mark the page for loading; its length also
        /// sizes the panel array in PreparePages.
        /// </summary>
        int[] pagesToLoad;
        private bool isLoadPage;
        private Panel[] items;
        private Grid grid;
        private StackPanel canvas;
        private PrintingDialog printingDialog;
        private bool isFormShow;
        private event EventHandler PagesLoaded;
        /// <summary>
        /// Tiling state for pd_PrintPage: x and y are the top-left of the current slice in panel
        /// coordinates, and sumWidth and sumHeight are the usable extent covered so far in the row
        /// and down the panel.
        /// </summary>
        double x, y, sumWidth, sumHeight;
        int CountPages;
        int currentLoadPage;
        public PrintClass(DocumentManager dm, ReportViewer rv)
        {
            this.documentManager = dm;
            this.pagesToLoad = new int[this.documentManager.PrintDocument.Pages.Count];
            this.CountPages = this.documentManager.PrintDocument.Pages.Count;
            for (int i = 0; i < pagesToLoad.Length; i++)
            {
                pagesToLoad[i] = 1;
            }
            // Both ends of the loading chain raise this event, so every finished load leads to
            // PreparePages.
            this.PagesLoaded += PrintClass_PagesLoaded;

            pd = new PrintDocument();
            pd.PrintPage += pd_PrintPage;
            pd.BeginPrint += pd_BeginPrint;
            pd.EndPrint += pd_EndPrint;

            printingDialog = new PrintingDialog(rv.ViewManager);
            printingDialog.PrintEvent += printingDialog_PrintEvent;
            printingDialog.CancelEvent += printingDialog_CancelEvent;

            // The dialog's Style, Chrome and ContentRoot are bound to the viewer's properties, so
            // changes made on the viewer reach the dialog.
            Binding bindingStyle = new Binding("PrintingDialogStyle");
            bindingStyle.Source = rv;
            this.printingDialog.SetBinding(PrintingDialog.StyleProperty, bindingStyle);

            Binding bindingChromeBrush = new Binding("PrintingDialogChromeBrush");
            bindingChromeBrush.Source = rv;
            this.printingDialog.SetBinding(PrintingDialog.ChromeProperty, bindingChromeBrush);

            Binding bindingBorderBrush = new Binding("PrintingDialogBorderBrush");
            bindingBorderBrush.Source = rv;
            this.printingDialog.SetBinding(PrintingDialog.ContentRootProperty, bindingBorderBrush);

        }

        void pd_EndPrint(object sender, EndPrintEventArgs e)
        {
            printingDialog.Close();
        }

        void pd_BeginPrint(object sender, BeginPrintEventArgs e)
        {
            printingDialog.Show();
            printingDialog.Printing();
        }
         
        void PrintClass_PagesLoaded(object sender, EventArgs e)
        { 
            PreparePages();
        }
        #region Обработчики событий

        void printingDialog_CancelEvent(object sender, EventArgs e)
        {
            // With the flag cleared, a pending PageLoad or PrintClass_Loaded stops without raising
            // PagesLoaded.
            isLoadPage = false;
            printingDialog.Close();
        }
        
        void printingDialog_PrintEvent(object sender, EventArgs e)
        {
            pd.Print("Report: Silverlight Viewer");
        }
        #endregion


        #region Методы

        /// <summary>
        /// Показывает окно процесса загрузки и запускает загрузку первой страницы
        /// </summary>
        public void PrintDoc()
        {
            printingDialog.Show();
            printingDialog.LoadPages(CountPages);
            currentLoadPage = 0;
            // Offsets are reset so a repeated print starts tiling from the panel's top-left corner
            // again.
            x = y = sumWidth = sumHeight = 0;
            this.isLoadPage = true;
            this.isFormShow = false;
            PageLoad();
        }

        //Прогружает по очередно страницы
        private void PageLoad()
        {
            if (isLoadPage)
            {
                // A page is requested only when it has no XAML yet. A page that is already loaded
                // goes to the else branch and is skipped by recursing to the next index.
                if (pagesToLoad[currentLoadPage] == 1 && !documentManager.PrintDocument.Pages[currentLoadPage].IsLoaded)
                {
                    documentManager.PrintLoadPage(currentLoadPage);
                    // The handler is attached only when Loaded has none. On a repeat print,
                    // PrintClass_Loaded is therefore not subscribed twice, which would advance two
                    // pages per load.
                    if (documentManager.PrintDocument.Pages[currentLoadPage].IsLoadedEventUnset)
                    {
                        documentManager.PrintDocument.Pages[currentLoadPage].Loaded += PrintClass_Loaded;
                    }
                }
                else
                {
                    if (currentLoadPage < documentManager.PrintDocument.Pages.Count - 1)
                    {
                        printingDialog.PageLoaded();
                        currentLoadPage++;
                        PageLoad();
                    }
                    else
                    {
                        printingDialog.pageLoadedComplite();
                        this.PagesLoaded(this, EventArgs.Empty);
                    }
                }
            }

        }

        /// <summary>
        /// Runs when a requested page's XAML arrives. It counts the page in the dialog and moves to
        /// the next index. At the last page it finishes loading, but only if printing was not
        /// cancelled.
        /// </summary>
        private void PrintClass_Loaded(object obj, EventArgs e)
        {
            printingDialog.PageLoaded();
            if (currentLoadPage < documentManager.PrintDocument.Pages.Count - 1)
            {
                currentLoadPage++;
                PageLoad();
            }
            else
            {
                if (isLoadPage)
                {
                    printingDialog.pageLoadedComplite();
                    this.PagesLoaded(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Загружает страницы и формирует грид из страниц
        /// </summary>
        private void PreparePages()
        {
            printingDialog.PreparePages();
            if (this.items == null)
            {
                this.items = new Panel[this.pagesToLoad.Length];
            }
            for (int i = 0; i < this.pagesToLoad.Length; i++)
            {
                this.items[i] = null;

                // Each page is parsed anew from its XAML, so the dialog receives new panel
                // instances.
                this.items[i] = XamlReader.Load(documentManager.PrintDocument.Pages[i].XamlContent) as Panel;

            }
            printingDialog.CreatePage(this.items);

            printingDialog.ConfirmPrint();
        }

        void pd_PrintPage(object sender, PrintPageEventArgs pe)
        {
            // Each call prints one sheet, using the printable area minus the margins: 800 wide
            // with 20 on each side leaves 760. For a 1500-wide panel, the first sheet covers x 0
            // to 760 and x moves to 760. The second sheet raises sumWidth to 1520, which covers
            // 1500, so x and sumWidth reset and y drops one usable height if the panel is still
            // taller. Slices therefore go row by row, left to right.
            Thickness thickness = pe.PageMargins;
            Size size = pe.PrintableArea;
            sumWidth += size.Width - thickness.Left - thickness.Right;

            // Layout is updated first so that ActualWidth and ActualHeight are current for the
            // comparisons below.
            this.printingDialog._page_panel.UpdateLayout();
            System.Windows.Media.RectangleGeometry rectangleGeometry = new System.Windows.Media.RectangleGeometry();
            // The clip is built from x and y before they advance, so it selects this sheet's
            // slice, one unit wider and taller than the usable area. The translate then moves that
            // slice's corner to the margin.
            rectangleGeometry.Rect = new System.Windows.Rect(x, y, size.Width - thickness.Right - thickness.Left + 1, size.Height - thickness.Bottom - thickness.Top + 1);
            this.printingDialog._page_panel.RenderTransform = new System.Windows.Media.TranslateTransform() { X = -x + thickness.Left, Y = -y + thickness.Top };

            if (this.printingDialog._page_panel.ActualWidth > sumWidth)
            {
                x += size.Width - thickness.Left - thickness.Right;
                pe.HasMorePages = true;
            }
            else
            {
                x = 0;
                sumWidth = 0;
                sumHeight += size.Height - thickness.Top - thickness.Bottom;
                if (this.printingDialog._page_panel.ActualHeight > sumHeight)
                {
                    y += size.Height - thickness.Top - thickness.Bottom;
                    pe.HasMorePages = true;
                }
                else
                {
                    pe.HasMorePages = false;
                }
            }
            this.printingDialog._page_panel.Clip = rectangleGeometry;
            pe.PageVisual = this.printingDialog._page_panel;
        }
        #endregion
    }
}
