// Stand-in for Silverlight's System.Windows.Printing.PrintDocument (System.Windows.dll), over WPF's print
// dialog: Print asks for a printer (or takes the default one) and prints each page visual that a PrintPage handler
// gives as one job.
using System;
using System.Printing;
using System.Windows.Controls;
using System.Windows.Documents.Serialization;
using System.Windows.Xps;

namespace System.Windows.Printing
{
	/// <summary>
	/// A print job whose pages the PrintPage handler gives one at a time.
	/// </summary>
	public class PrintDocument
	{
		/// <summary>Raised once the printer is chosen, before the first page.</summary>
		public event EventHandler<BeginPrintEventArgs> BeginPrint;

		/// <summary>Raised for each page until a handler says there are no more.</summary>
		public event EventHandler<PrintPageEventArgs> PrintPage;

		/// <summary>Raised after the last page, or when printing failed.</summary>
		public event EventHandler<EndPrintEventArgs> EndPrint;

		/// <summary>
		/// Shows the print dialog and prints the pages under the document's name; nothing when the user cancels.
		/// </summary>
		public void Print(string documentName)
		{
			Print(documentName, null, false);
		}

		/// <summary>
		/// Prints the pages as Print(string) does; with useFirstPrinterWithoutPrompt on the default printer, without
		/// the dialog. The fallback settings only tune Silverlight's bitmap printing, which WPF does not use.
		/// </summary>
		public void Print(string documentName, PrinterFallbackSettings printerFallbackSettings, bool useFirstPrinterWithoutPrompt)
		{
			PrintDialog dialog = new PrintDialog();
			if (!useFirstPrinterWithoutPrompt && dialog.ShowDialog() != true)
			{
				return;
			}
			Size paper = new Size(dialog.PrintableAreaWidth, dialog.PrintableAreaHeight);
			Thickness margins = new Thickness();
			PageImageableArea area = dialog.PrintQueue.GetPrintCapabilities(dialog.PrintTicket).PageImageableArea;
			if (area != null)
			{
				margins = new Thickness(area.OriginWidth, area.OriginHeight,
					paper.Width - area.OriginWidth - area.ExtentWidth, paper.Height - area.OriginHeight - area.ExtentHeight);
			}
			if (BeginPrint != null)
			{
				BeginPrint(this, new BeginPrintEventArgs());
			}
			Exception error = null;
			try
			{
				XpsDocumentWriter writer = PrintQueue.CreateXpsDocumentWriter(dialog.PrintQueue);
				SerializerWriterCollator pages = writer.CreateVisualsCollator(dialog.PrintTicket, dialog.PrintTicket);
				pages.BeginBatchWrite();
				PrintPageEventArgs page;
				do
				{
					page = new PrintPageEventArgs(new Size(paper.Width - margins.Left - margins.Right, paper.Height - margins.Top - margins.Bottom), margins);
					if (PrintPage != null)
					{
						PrintPage(this, page);
					}
					if (page.PageVisual != null)
					{
						page.PageVisual.Measure(page.PrintableArea);
						page.PageVisual.Arrange(new Rect(new Point(margins.Left, margins.Top), page.PrintableArea));
						pages.Write(page.PageVisual);
					}
				}
				while (page.HasMorePages);
				pages.EndBatchWrite();
			}
			catch (Exception e)
			{
				error = e;
			}
			if (EndPrint != null)
			{
				EndPrint(this, new EndPrintEventArgs(error));
			}
		}
	}

	/// <summary>
	/// A page to print: the handler sets its visual and whether more pages follow.
	/// </summary>
	public sealed class PrintPageEventArgs : EventArgs
	{
		internal PrintPageEventArgs(Size printableArea, Thickness pageMargins)
		{
			PrintableArea = printableArea;
			PageMargins = pageMargins;
		}

		/// <summary>The size of the sheet inside the printer's margins, in pixels.</summary>
		public Size PrintableArea { get; private set; }

		/// <summary>The printer's margins of the sheet.</summary>
		public Thickness PageMargins { get; private set; }

		/// <summary>What is printed on the sheet.</summary>
		public UIElement PageVisual { get; set; }

		/// <summary>Whether another page follows.</summary>
		public bool HasMorePages { get; set; }
	}

	/// <summary>
	/// How Silverlight prints where the printer takes no vector output.
	/// </summary>
	public class PrinterFallbackSettings
	{
	}

	/// <summary>
	/// Printing begins.
	/// </summary>
	public sealed class BeginPrintEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Printing ended, with the error that stopped it, if any.
	/// </summary>
	public sealed class EndPrintEventArgs : EventArgs
	{
		internal EndPrintEventArgs(Exception error)
		{
			Error = error;
		}

		/// <summary>The error that stopped printing, or null.</summary>
		public Exception Error { get; private set; }
	}
}
