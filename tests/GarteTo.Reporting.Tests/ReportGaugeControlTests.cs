using System.Drawing;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Instrumentation.Model;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Graph;
using Xunit;
using Page = GarteTo.Reporting.DOM.Page;

namespace GarteTo.Reporting.Tests
{
	/// <summary>
	/// The Widget and ZipCode controls in a template saved in a slot, rendered and exported to PNG.
	/// </summary>
	public class ReportGaugeControlTests
	{
		private static Bitmap RenderToPng(ReportControl control)
		{
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			PageHeader header = RenderTests.NewBand<PageHeader>("header", 0, 700);
			header.Controls.Add(control);
			page.Controls.Add(header);
			Document document = RenderTests.NewSlot(ReportManager.CreateUnlicensedReportManager(), "gauges", template).RenderDocument();
			MemoryStream stream = new MemoryStream();
			new PngExportFilter().Export(document, stream);
			stream.Position = 0;
			return new Bitmap(stream);
		}

		[Fact]
		public void WidgetDrawsItsInstrumentStretchedOverTheBox()
		{
			Widget widget = new Widget();
			widget.Name = "widget";
			widget.Location = new Vector(300, 300);
			widget.Size = new Vector(600, 300);
			widget.Instrument.Size = new Vector(600, 600);
			foreach (Color color in new Color[] { Color.Red, Color.Lime })
			{
				GarteTo.Instrumentation.Model.Rectangle half = new GarteTo.Instrumentation.Model.Rectangle();
				half.Center = new Vector(color == Color.Red ? 150 : 450, 300);
				half.Size = new Vector(300, 600);
				half.Fill = new SolidFill(color);
				half.Stroke = new EmptyStroke();
				widget.Instrument.Elements.Add(half);
			}

			using (Bitmap image = RenderToPng(widget))
			{
				// At 96 dpi the box spans pixels 96 to 288 across and 96 high, below the page's top margin.
				Assert.Equal(Color.Red.ToArgb(), image.GetPixel(140, 180).ToArgb());
				Assert.Equal(Color.Lime.ToArgb(), image.GetPixel(240, 180).ToArgb());
				Assert.Equal(Color.White.ToArgb(), image.GetPixel(300, 180).ToArgb());
			}
		}
	
		private static int DarkPixels(string code)
		{
			ZipCode zipCode = new ZipCode();
			zipCode.Name = "zipCode";
			zipCode.Location = new Vector(300, 0);
			zipCode.Size = new Vector(900, 300);
			zipCode.Code = code;
			int dark = 0;
			using (Bitmap image = RenderToPng(zipCode))
			{
				for (int x = 0; x < image.Width; x++)
					for (int y = 0; y < image.Height / 4; y++)
						if (image.GetPixel(x, y).GetBrightness() < 0.5f)
							dark++;
			}
			return dark;
		}

		[Fact]
		public void ZipCodeDrawsTheLitSegmentsOfItsDigits()
		{
			int one = DarkPixels("1"), eight = DarkPixels("8"), both = DarkPixels("18");

			// The digits are as high as the box: 300 units, 96 pixels.
			Assert.True(one > 1000);
			Assert.True(eight > one);
			Assert.True(both > eight);
		}
	}
}
