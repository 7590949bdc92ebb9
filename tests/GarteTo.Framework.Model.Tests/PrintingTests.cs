using System.Drawing;
using System.Drawing.Printing;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Model.Implementation;
using Xunit;

namespace GarteTo.Framework.Model.Tests
{
	public class PrintingTests
	{
		/// <summary>
		/// Hands the print engine's page event to the document, as PrintDocument.Print does.
		/// </summary>
		private class SheetPrinter : PagesPrintDocument
		{
			/// <summary>
			/// Raises the page event on a bitmap; the return value tells whether another sheet
			/// follows.
			/// </summary>
			public bool PrintSheet(Bitmap sheet)
			{
				using (Graphics graphics = Graphics.FromImage(sheet))
				{
					graphics.Clear(Color.White);
					Rectangle bounds = new Rectangle(0, 0, sheet.Width, sheet.Height);
					PrintPageEventArgs e = new PrintPageEventArgs(graphics, bounds, bounds, DefaultPageSettings);
					OnPrintPage(e);
					return e.HasMorePages;
				}
			}
		}

		[Fact]
		public void PrintsEveryPageOfDocumentOnItsOwnSheet()
		{
			BoxElement first, second;
			SheetPrinter print = new SheetPrinter();
			print.Document = Documents.TwoPages(out first, out second);
			// Reset starts printing again from the first page.
			print.Reset();

			Bitmap sheet1 = new Bitmap(400, 400);
			Bitmap sheet2 = new Bitmap(400, 400);
			// At 100 dpi one inch is 100 pixels, so pixel 150 lies inside a box and pixel 50
			// outside.
			sheet1.SetResolution(100, 100);
			sheet2.SetResolution(100, 100);
			Assert.True(print.PrintSheet(sheet1));
			Assert.False(print.PrintSheet(sheet2));

			// The boxes cover 300 to 900 internal units (1 to 3 inches) on their pages.
			Assert.Equal(Color.Red.ToArgb(), sheet1.GetPixel(150, 150).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), sheet2.GetPixel(150, 150).ToArgb());
			Assert.Equal(Color.White.ToArgb(), sheet2.GetPixel(50, 50).ToArgb());
		}

		/// <summary>
		/// A 500 by 300 element with a red mark at (250, 250).
		/// </summary>
		private class MarkedElement : Element
		{
			public override VectorRectangle GetBoundedBox()
			{
				return new VectorRectangle(0, 0, 500, 300);
			}

			public override void Paint(PaintArguments args)
			{
				args.Stream.FillRectangle(Color.Red, new VectorRectangle(250, 250, 100, 50));
			}
		}

		private class TilePrinter : ElementPrintDocument
		{
			public void PrintSheet(Bitmap sheet)
			{
				using (Graphics graphics = Graphics.FromImage(sheet))
				{
					graphics.Clear(Color.White);
					Rectangle bounds = new Rectangle(0, 0, sheet.Width, sheet.Height);
					OnPrintPage(new PrintPageEventArgs(graphics, bounds, bounds, DefaultPageSettings));
				}
			}
		}

		[Fact]
		public void ElementIsTiledRowByRowOverSheets()
		{
			TilePrinter print = new TilePrinter();
			print.Element = new MarkedElement();
			print.Scale = 1;
			// 200 by 200 slices at scale 1 cut the 500 by 300 element into 3 columns and 2 rows,
			// six sheets numbered 0 to 5.
			print.PagePrintedArea = new VectorRectangle(0, 0, 200, 200);
			print.Reset();
			Assert.Equal(5, print.LastPageNumber);

			Bitmap[] sheets = new Bitmap[6];
			for (int i = 0; i < sheets.Length; i++)
			{
				sheets[i] = new Bitmap(200, 200);
				// At 300 dpi, 200 pixels cover one slice.
				sheets[i].SetResolution(300, 300);
				print.PrintSheet(sheets[i]);
			}
			// Sheet 4 is row 1, column 1: the slice from (200, 200), where the mark starts at (50, 50).
			Assert.Equal(Color.Red.ToArgb(), sheets[4].GetPixel(100, 70).ToArgb());
			// Sheet 1 is row 0, the slice from (200, 0); the mark starts at y 250, below it.
			Assert.Equal(Color.White.ToArgb(), sheets[1].GetPixel(100, 70).ToArgb());
		}

		[Fact]
		public void EmptyDocumentRefusesToPrint()
		{
			PagesPrintDocument print = new PagesPrintDocument();
			print.Document = new Document();
			// A document without pages makes Reset throw.
			Assert.Throws<System.InvalidOperationException>(() => print.Reset());
		}
	}
}
