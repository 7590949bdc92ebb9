using System.Collections.Generic;
using System.Data;
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using Xunit;
using ZXing;

namespace GarteTo.Reporting.Tests
{
	/// <summary>
	/// A BarCode control bound to data, saved in a template, rendered and painted like a page, read
	/// back with ZXing.
	/// </summary>
	public class BarCodeControlTests
	{
		[Fact]
		public void BarCodeBoundToDataRendersDecodableSymbols()
		{
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			DataBand band = RenderTests.NewBand<DataBand>("dataBand1", 0, 1000);
			band.DataSource = "Items";
			Detail detail = RenderTests.NewBand<Detail>("detail", 0, 300);
			BarCode barCode = new BarCode();
			barCode.Name = "barCode";
			barCode.Size = new Vector(1170, 250);
			barCode.CodeType = BarCodeType.Code39;
			// Code is bound to the Sku column, so each rendered row gets a barcode of its own
			// value.
			barCode.DataBindings.Add(new ReportDataBinding("Code", "GetData(\"Items.Sku\")"));
			detail.Controls.Add(barCode);
			band.Controls.Add(detail);
			page.Controls.Add(band);

			DataTable items = new DataTable("Items");
			items.Columns.Add("Sku", typeof(string));
			items.Rows.Add("ABC-12345");
			items.Rows.Add("XYZ-98765");
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			manager.DataSources.Add("Items", items);
			Document document = RenderTests.NewSlot(manager, "items", template).RenderDocument();

			List<string> decoded = new List<string>();
			foreach (ReportControl control in document.Pages[0].Controls)
			{
				if (!(control is BarCode))
					continue;
				// One page unit a pixel: 6 pixels a module of the 195 modules of the symbol and its quiet zones.
				using (Bitmap bitmap = new Bitmap(1210, 290))
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(Color.White);
					PaintArguments args = new PaintArguments(graphics, new VectorRectangle(0, 0, 1210, 290));
					// The offset moves the control's top-left corner to (20, 20), leaving a
					// 20-pixel margin on every side: 1170 + 2 × 20 = 1210 wide and 250 + 2 × 20 =
					// 290 high.
					args.Offset = new Vector(20 - control.VisualBounds.X, 20 - control.VisualBounds.Y);
					control.Paint(args);
					BarcodeReader reader = new BarcodeReader();
					// With only Code 39 allowed, the reader cannot return a reading in another
					// symbology.
					reader.Options.PossibleFormats = new[] { BarcodeFormat.CODE_39 };
					Result result = reader.Decode(bitmap);
					// A symbol that cannot be read adds null rather than being left out, so the
					// list stays one entry per barcode and the assertion shows which one failed.
					decoded.Add(result == null ? null : result.Text);
				}
			}
			Assert.Equal(new[] { "ABC-12345", "XYZ-98765" }, decoded.ToArray());
		}
	}
}
