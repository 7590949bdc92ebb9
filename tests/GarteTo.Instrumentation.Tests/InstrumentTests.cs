/*
 * Builds a gauge of three elements in code, writes it to an XML file with the serializer and reads
 * it back, then checks the read-back instrument's PNG and SVG output for size, colors and shapes.
 * A second test checks hit testing on the same gauge: for a point held by several elements, the
 * one added last is returned, and a point off the instrument gives null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Instrumentation.Model;
using Xunit;
using Rectangle = GarteTo.Instrumentation.Model.Rectangle;

namespace GarteTo.Instrumentation.Tests
{
	/// <summary>
	/// An instrument made through the model, saved with its serializer, read back and drawn.
	/// </summary>
	public class InstrumentTests
	{
		/// <summary>
		/// 600 by 600 units (192 pixels at 96 dpi): a blue background, a white dial and a red
		/// sector from 180 over 90 degrees (the upper left quarter).
		/// </summary>
		private static Instrument NewGauge()
		{
			// The read-back test expects the instrument's first style to be named "Default" after
			// this reset.
			Instrument gauge = Instrument.CreateEmptyInstrument();
			gauge.ResetDefaultStyle();
			// At 192 pixels for 600 units, one pixel spans 3.125 units, so pixel (60, 60) maps to
			// unit point (187.5, 187.5).
			gauge.Size = new Vector(600, 600);
			Rectangle back = new Rectangle();
			back.Name = "Back";
			back.Center = new Vector(300, 300);
			back.Size = new Vector(600, 600);
			back.Fill = new SolidFill(Color.Blue);
			gauge.Elements.Add(back);
			Ellipse dial = new Ellipse();
			dial.Name = "Dial";
			dial.Center = new Vector(300, 300);
			dial.Size = new Vector(500, 500);
			gauge.Elements.Add(dial);
			TruncatedEllipse value = new TruncatedEllipse();
			value.Name = "Value";
			value.Center = new Vector(300, 300);
			value.Size = new Vector(400, 400);
			value.StartAngle = 180;
			value.SweepAngle = 90;
			value.Fill = new SolidFill(Color.Red);
			// The dial gets no fill here; the read-back test expects it white.
			value.Stroke = new EmptyStroke();
			gauge.Elements.Add(value);
			return gauge;
		}

		[Fact]
		public void InstrumentFileIsReadBackAndDrawnAsPngAndSvg()
		{
			// A unique name in the temp folder keeps runs from sharing a file. It is deleted
			// before any assert, so a failing check leaves nothing behind.
			string file = Path.Combine(Path.GetTempPath(), "gauge_" + Guid.NewGuid().ToString("N") + ".xml");
			XSerializationManager.Write(NewGauge(), file);
			Instrument gauge = Instrument.Read(file);
			File.Delete(file);

			Assert.Equal("Instrument", gauge.Name);
			Assert.Equal("Default", gauge.Styles[0].Name);
			MemoryStream png = new MemoryStream();
			gauge.SaveAsImage(png, PictureFormat.Png);
			// The stream is rewound because SaveAsImage leaves it at its end, and Bitmap reads
			// from the current position.
			png.Position = 0;
			using (Bitmap image = new Bitmap(png))
			{
				Assert.Equal(new Size(192, 192), image.Size);
				// Pixel (5, 5) is unit point (15.6, 15.6), about 402 units from the center. That
				// is past the dial's 250-unit radius, so only the blue back is there.
				Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(5, 5).ToArgb());
				// Upper left inside the sector, upper right only in the dial.
				Assert.Equal(Color.Red.ToArgb(), image.GetPixel(60, 60).ToArgb());
				// Pixel (132, 60) is unit point (412.5, 187.5), about 159 units from the center
				// and so inside the sector's 200 radius. It lies in the upper right quarter,
				// outside the sector's angles, which leaves the dial.
				Assert.Equal(Color.White.ToArgb(), image.GetPixel(132, 60).ToArgb());
			}

			MemoryStream svg = new MemoryStream();
			gauge.SaveAsImage(svg, PictureFormat.Svg);
			XElement root = XElement.Parse(System.Text.Encoding.UTF8.GetString(svg.ToArray()));
			XNamespace ns = "http://www.w3.org/2000/svg";
			// The viewBox keeps the model's 600 units while the width is the 192-pixel size, so
			// the SVG scales the same way as the PNG.
			Assert.Equal("0 0 600 600", (string)root.Attribute("viewBox"));
			Assert.Equal("192", (string)root.Attribute("width"));
			Assert.Contains(root.Elements(ns + "rect"), e => (string)e.Attribute("fill") == "#0000ff");
			// 250 is half the dial's 500-unit size.
			Assert.Contains(root.Elements(ns + "ellipse"), e => (string)e.Attribute("rx") == "250");
			Assert.Contains(root.Elements(ns + "path"), e => (string)e.Attribute("fill") == "#ff0000");
		}

		[Fact]
		public void ElementAtPointIsTheTopmostThatHoldsIt()
		{
			Instrument gauge = NewGauge();

			// (200, 200) lies in all three elements, and the sector, added last, wins.
			Assert.Equal("Value", ((Element)gauge.GetElementAt(new Vector(200, 200))).Name);
			// In the dial but outside the sector's angles, then outside the dial's circle.
			Assert.Equal("Dial", ((Element)gauge.GetElementAt(new Vector(400, 200))).Name);
			// (20, 20) is about 396 units from the center, outside the dial, so only the back
			// holds it.
			Assert.Equal("Back", ((Element)gauge.GetElementAt(new Vector(20, 20))).Name);
			// x = 700 is beyond the instrument's 600-unit width.
			Assert.Null(gauge.GetElementAt(new Vector(700, 20)));
			// (250, 150) is about 158 units up and left of the center, inside the sector. The hit
			// must be the very object that GetByName returns, not a copy.
			Assert.Same(gauge.GetElementAt(new Vector(250, 150)), gauge.GetByName("Value"));
		}
	}
}
