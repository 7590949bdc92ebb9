/*
 * Prints the report in one of two ways. Print hands PrintDocument to the document manager as a
 * callback. PrintDocument shows the dialog, sizes a PrintingPaginator from the chosen printer's
 * imageable area, tiles the pages and writes them through an XPS writer, shutting down the
 * dispatcher it was given once printing ends. PrintImage instead asks the manager for a
 * multi-frame image rendered with the chosen page size, margins and dpi, and prints its frames
 * with ImagePrintingPaginator. Dialog and writer work goes through the helper's own dispatcher,
 * the one current when the helper was created, and outcomes are reported by raising
 * PrintingCompleted on it.
 */
using System;
using System.Windows.Controls;
using GarteTo.ReportingServices.Viewer.Core;
using System.Windows.Threading;
using System.Windows;
using System.IO;

namespace GarteTo.ReportingServices.Viewer.WPF.Printing
{
	/// <summary>
	/// Класс, содержащий логику работы печати
	/// </summary>
	internal class PrintingHelper:IDisposable
	{
		/// <summary>
        /// Ссылка на менеджер документов для получения информации для печати
		/// </summary>
		private DocumentManager _documentManager;

		/// <summary>
		/// The document manager is both the source of the printable document and of the raster
		/// image set used by PrintImage.
		/// </summary>
		public PrintingHelper(DocumentManager DocumentManager)
		{
			_documentManager = DocumentManager;
		}

		/// <summary>
        /// Дисптечер по которму работает данный класс
		/// </summary>
        private Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;

		/// <summary>
        /// Процесс печати, перед которым необходимо провести инициализацию для постраничной печати
		/// и осуществить вызов дилога печати
		/// </summary>
		public void Print()
		{
            // PrintDocument is passed as a callback; the rest of this printing path runs there
            // once the manager supplies the document and a dispatcher.
            _documentManager.GetPrintDocument(PrintDocument);
		}

		/// <summary>
		/// Колироуемое событие после окончания печати
		/// </summary>
		public event EventHandler PrintingCompleted;

		/// <summary>
		/// Колироуемое событие после окончания печати (для вызывания во время печати)
		/// </summary>
		private void OnPrintingCompleted()
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null invocation.
			var handler = PrintingCompleted;
			// With no subscribers nothing is dispatched; otherwise Invoke runs the handler
			// synchronously on the helper's dispatcher, whatever thread reached this point.
			if (handler != null)
				_dispatcher.Invoke(new Action(() => handler(this, EventArgs.Empty)), null);
		}

		/// <summary>
        /// Инициализация параметров печати и запуск асинхронной печати
		/// </summary>
		private void PrintDocument(Document document, Dispatcher dispatcher)
		{
			// The paginator needs PageSize and all four printer margins set before Prepare is
			// called below.
			PrintingPaginator paginator = new PrintingPaginator(document, _dispatcher);

			System.Windows.Controls.PrintDialog printDlg = new System.Windows.Controls.PrintDialog();
			// Lets the user pick a page range in the dialog.
			printDlg.UserPageRangeEnabled = true;

			// Written inside the Invoke below; Invoke is synchronous, so the value is settled
			// before it is read after the call.
			bool printingCancelled = false;

			_dispatcher.Invoke(new Action(() =>
			{
				// A false or null dialog result counts as cancellation: completion is reported at
				// once and no layout is done.
				if (!printDlg.ShowDialog().GetValueOrDefault())
				{
					printingCancelled = true;
					OnPrintingCompleted();
					return;
				}

                // In a browser-hosted app the dialog's printable area becomes the page size and
                // every printer margin is 0, so CreatePrintPages keeps the document margins
                // unchanged.
                if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
                {
                    Size size = new Size(printDlg.PrintableAreaWidth, printDlg.PrintableAreaHeight);
                    paginator.PageSize = size;
                    paginator.PrintingPageTopMargin = 0;
                    paginator.PrintingPageLeftMargin = 0;
                    paginator.PrintingPageRightMargin = 0;
                    paginator.PrintingPageBottomMargin = 0;
                }
                else
                {
                    // Capabilities for the chosen ticket describe the imageable area: its extent
                    // becomes the page size and its origin the top and left printer margins.
                    var printCapabilities = printDlg.PrintQueue.GetPrintCapabilities(printDlg.PrintTicket);
                    Size size = new Size(printCapabilities.PageImageableArea.ExtentWidth, printCapabilities.PageImageableArea.ExtentHeight);
                    paginator.PageSize = size;
                    paginator.PrintingPageTopMargin = printCapabilities.PageImageableArea.OriginHeight;
                    paginator.PrintingPageLeftMargin = printCapabilities.PageImageableArea.OriginWidth;
                    // Right margin is media width minus imageable width minus left origin, e.g.
                    // 816 − 768 − 24 = 24; an unknown media width gives 0. The bottom margin below
                    // is computed the same way from heights.
                    paginator.PrintingPageRightMargin = printCapabilities.OrientedPageMediaWidth.HasValue ? printCapabilities.OrientedPageMediaWidth.Value - size.Width - paginator.PrintingPageLeftMargin : 0;
                    paginator.PrintingPageBottomMargin = printCapabilities.OrientedPageMediaHeight.HasValue ? printCapabilities.OrientedPageMediaHeight.Value - size.Height - paginator.PrintingPageTopMargin : 0;
                }
			}), null);

			// On cancellation the dispatcher passed in by the manager is shut down and no tiles
			// are built.
			if (printingCancelled)
			{
				dispatcher.InvokeShutdown();
				return;
			}

            // Must follow the block above, because CreatePrintPages reads the page size and
            // printer margins set there.
            paginator.Prepare();

			_dispatcher.Invoke(new Action(() =>
			{
				try
				{
                    // The XPS writer pulls pages from the paginator through PageCount and GetPage
                    // while it writes.
                    var xpsDocumentWriter = System.Printing.PrintQueue.CreateXpsDocumentWriter(printDlg.PrintQueue);
                    xpsDocumentWriter.WritingCompleted += (o, e) =>
                    {
                        // Normal completion shuts the callback's dispatcher down synchronously and
                        // then reports completion.
                        dispatcher.InvokeShutdown();
                        OnPrintingCompleted();
                    };
                    xpsDocumentWriter.WritingCancelled += (o, e) =>
                    {
                        // On cancellation the shutdown is queued at Background priority instead of
                        // being performed immediately.
                        dispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                        OnPrintingCompleted();
                    };
                    xpsDocumentWriter.WriteAsync(paginator);
                }
                catch (System.ArgumentException)
                {
                    // An ArgumentException while creating or starting the writer is reported as
                    // completion; shutdown is queued only if the callback's dispatcher has not
                    // already finished shutting down.
                    OnPrintingCompleted();
                    if (!dispatcher.HasShutdownFinished)
                        dispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                }
			}), null);
		}
        /// <summary>
        /// The body is empty, so disposing releases nothing.
        /// </summary>
        public void Dispose()
	{
		
	}

        /// <summary>
        /// Prints a raster rendering of the report at the given dpi. Unlike Print, it shows the
        /// dialog directly on the calling thread and only marshals the writing step to the helper's
        /// dispatcher.
        /// </summary>
        internal void PrintImage(int dpi)
        {
            var printDialog = new System.Windows.Controls.PrintDialog { UserPageRangeEnabled = true };

            // A false or null dialog result reports completion and requests nothing from the
            // manager.
            if (!printDialog.ShowDialog().GetValueOrDefault())
            {
                OnPrintingCompleted();
                return;
            }
            // settings carry the full media size and the printer margins for rendering; sz, the
            // imageable area, is the size of each printed page.
            PrintSettings settings = new PrintSettings();

            Size sz = new Size();

            if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                sz.Height = printDialog.PrintableAreaHeight;
                sz.Width = printDialog.PrintableAreaWidth;

                // Browser hosting gives no printer capabilities, so fixed media values are used
                // with zero margins; the same values are the fallbacks in the desktop branch.
                settings.PageHeight = 1122.24;
                settings.PageWidth = 793.92;
                settings.PageLeftMargin = 0;
                settings.PageRightMargin = 0;
                settings.PageTopMargin = 0;
                settings.PageBottomMargin = 0;
            }
            else
            {
                var printCapabilities = printDialog.PrintQueue.GetPrintCapabilities(printDialog.PrintTicket);
                sz.Height = printCapabilities.PageImageableArea.ExtentHeight;
                sz.Width = printCapabilities.PageImageableArea.ExtentWidth;

                // Falls back to the fixed height when the printer reports no oriented media
                // height; the width line below does the same.
                settings.PageHeight = printCapabilities.OrientedPageMediaHeight ?? 1122.24; 
                settings.PageWidth = printCapabilities.OrientedPageMediaWidth ?? 793.92; 
                settings.PageLeftMargin = printCapabilities.PageImageableArea.OriginWidth;
                // Right margin is media width minus imageable width minus left origin, and 0 when
                // the media width is unknown; the bottom margin is derived the same way from
                // heights.
                settings.PageRightMargin = printCapabilities.OrientedPageMediaWidth.HasValue ? printCapabilities.OrientedPageMediaWidth.Value - printCapabilities.PageImageableArea.ExtentWidth -
                                            printCapabilities.PageImageableArea.OriginWidth : 0;
                settings.PageTopMargin = printCapabilities.PageImageableArea.OriginHeight;
                settings.PageBottomMargin = printCapabilities.OrientedPageMediaHeight.HasValue ? printCapabilities.OrientedPageMediaHeight.Value - printCapabilities.PageImageableArea.ExtentHeight - printCapabilities.PageImageableArea.OriginHeight : 0;
            }



            // The caller's dpi is passed through unchanged.
            settings.Dpi = dpi;

            // The document's own margins are supplied after the page size and printer margins have
            // already been set.
            settings.FixMarginsSettings(_documentManager.Document.MarginLeft,
            _documentManager.Document.MarginTop,
            _documentManager.Document.MarginRight,
            _documentManager.Document.MarginBottom);
            

            // The callback receives the rendered image set as bytes, which are decoded and printed
            // on the helper's dispatcher.
            _documentManager.GetPrintableImageSet(settings, (result) =>
                                                    {
                                                        MemoryStream ms = new MemoryStream(result);
                                                        _dispatcher.Invoke(new Action(() =>
                                                                                        {
                                                                                            // The stream is left open; a GDI+ image created from
                                                                                            // a stream needs that stream for as long as the
                                                                                            // image is used, and the paginator selects frames
                                                                                            // from it later.
                                                                                            System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
                                                                                            ImagePrintingPaginator paginator = new ImagePrintingPaginator(image, sz);
                                                                                            // The writer prints to the queue chosen in the
                                                                                            // dialog; finishing or cancelling it raises
                                                                                            // PrintingCompleted.
                                                                                            var writer = System.Printing.PrintQueue.CreateXpsDocumentWriter(printDialog.PrintQueue); 
                                                                                            writer.WritingCompleted += (o, e) => { OnPrintingCompleted(); };
                                                                                            writer.WritingCancelled += (o, e) => { OnPrintingCompleted(); };
                                                                                            // An ArgumentException from WriteAsync is caught and
                                                                                            // nothing else happens, so in that case
                                                                                            // PrintingCompleted is not raised.
                                                                                            try { writer.WriteAsync(paginator); }
                                                                                            catch (System.ArgumentException) { }

                                                                                        }), null);
                                                    });
        
        }
    }
}
