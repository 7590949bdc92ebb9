using System;
using System.ComponentModel;
using System.Drawing.Printing;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Components 
{
    /// <summary>
    /// Represents document that contains a generated report to be forming to print on printer.
    /// </summary>
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class ReportPrintDocument : PrintDocument
    {
        /// <summary>
        ///  Creates a ReportPrintDocument.
        /// </summary>
        public ReportPrintDocument() : base() {
        }

        /// <summary>
        /// Contains a generated report to be forming to print on printer.
        /// </summary>
        [Browsable(false)]
        public GarteTo.Reporting.DOM.Document Document {
            // Reads through Source on every access, so Source must be set before this or anything
            // that prints is used.
            get { return source.Document; }
        }

        private IReportSource source; 
        /// <summary>
        /// Contains a source for a generated report to be forming to print on printer.
        /// </summary>
        public IReportSource Source {
            get { return source; }
            set { source = value; }
        }

        /// <summary>
        /// Contains a printed page index.
        /// </summary>
        public int PrintedPageNumber {
            get { return printedPageNumber; }
        }
        
        /// <summary>
        /// Contains a last page index.
        /// </summary>
        public int LastPageNumber {
            get { return lastPageNumber; }
        }
        
        /// <summary>
        /// Contains a printed page.
        /// </summary>
        public Page PrintedPage {
            get { return Document.Pages[PrintedPageNumber]; }
        }

        private int printedPageNumber;
        private int lastPageNumber;

        /// <summary>
        ///  Invokes the BeginPrint event and calls the OnBeginPrint method on the document it gets passed. 
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e) 
        {
            Reset();
            base.OnBeginPrint(e);
        }

        /// <summary>
        /// Resets a PrintedPageNumber.
        /// </summary>
        public void Reset()
        {
            // Throws before any page index is computed, so an unset or page-less report never
            // reaches PrintedPage with a bad index.
            if (Document == null || Document.Pages.Count == 0)
                throw ReportingExceptionBuilder.DocumentIsEmpty();

            // Replaces any controller set earlier on every print, so printing goes straight to the
            // printer without a progress dialog. A print preview keeps its controller: Mono reads
            // the controller only after BeginPrint.
            if (!(PrintController is PreviewPrintController))
                PrintController = new StandardPrintController();
            switch (PrinterSettings.PrintRange)
            {
                // PrintRange values other than AllPages and SomePages leave both indexes at their
                // values from the previous run.
                case (PrintRange.AllPages):
                    this.printedPageNumber = 0;
                    this.lastPageNumber = Document.Pages.Count - 1;
                    break;
                case (PrintRange.SomePages):
                    // FromPage and ToPage are 1-based, while the indexes are 0-based and are
                    // clamped to the last page; with 5 pages and a range of 3 to 9, printing
                    // covers indexes 2 to 4.
                    this.printedPageNumber = Math.Min(Document.Pages.Count - 1, PrinterSettings.FromPage - 1);
                    this.lastPageNumber = Math.Min(Document.Pages.Count - 1, PrinterSettings.ToPage - 1);
                    break;
            } 
        }

        /// <summary>
        /// Moves index of printed page.
        /// </summary>
        public void GoNextPage()
        {
            // Never checks the upper bound; only HasMorePages and the print loop stop printing at
            // lastPageNumber.
            this.printedPageNumber ++;
        }

        /// <summary>
        /// Checks more page is.
        /// </summary>
        /// <returns>true - when more page is; false - when more page is not.</returns>
        public bool HasMorePages()
        {
            // False as soon as the current index reaches the last one, so the page being printed
            // at lastPageNumber is the final one.
            return printedPageNumber >= lastPageNumber ? false : true;
        }
        
        /// <summary>
        /// Raises the <see cref="PrintDocument.PrintPage"/> event.
        /// </summary>
        /// <param name="e">PrintPageEventArgs.</param>
        protected override void OnPrintPage(PrintPageEventArgs e) 
        {
            Page page = PrintedPage;
            // The margin and page bounds are in 1/100 inch, the page's units are 1/300 inch: the
            // offset is applied in 1/100 inch and the page is then scaled by 1/3. (On Mono no text
            // is drawn with GraphicsUnit.Document.)
            // Shifts the origin back by the margin so the page draws from the physical page edge;
            // the origin lies at the margins only with OriginAtMargins.
            if (OriginAtMargins)
                e.Graphics.TranslateTransform(-e.MarginBounds.Left + e.PageBounds.Left, -e.MarginBounds.Top + e.PageBounds.Top);
            e.Graphics.ScaleTransform(1f / 3, 1f / 3);
            page.Paint(new PaintArguments(e.Graphics, (VectorRectangle)System.Drawing.RectangleF.Empty));
            // Must be read before GoNextPage, because it compares the page just printed with the
            // last one.
            e.HasMorePages = HasMorePages();
            GoNextPage();

            base.OnPrintPage(e);
        }

        /// <summary>
        /// Raises the <see cref="PrintDocument.QueryPageSettings"/> event.
        /// </summary>
        /// <param name="e">The PageSettings value to return.</param>
        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e) 
        {
            // Runs before each page is printed, so every page gets its own orientation from the
            // page about to be printed.
            e.PageSettings.Landscape = PrintedPage.Orientation == PageOrientation.Landscape;
            base.OnQueryPageSettings(e);
        }
    }
}
