using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Text;
using GarteTo.Writers.Svg;
using Xunit;

namespace GarteTo.Writers.Svg.Tests
{
	public class SvgStreamTests
	{
		private static readonly XNamespace Svg = "http://www.w3.org/2000/svg";

		private static XElement Draw(Action<SvgStream> draw)
		{
			StringWriter text = new StringWriter();
			using (XmlWriter xml = XmlWriter.Create(text))
			{
				// A 200 × 100 size gives a viewBox of 625 × 312.5 (× 3.125), while shapes keep the
				// coordinates they were given.
				SvgStream stream = new SvgStream(xml, new Vector(200, 100));
				draw(stream);
				// Flush runs before the XmlWriter is disposed, so everything drawn is written
				// inside the root element.
				stream.Flush();
			}
			return XElement.Parse(text.ToString());
		}

		[Fact]
		public void DrawsFillStrokeAndText()
		{
			XElement svg = Draw(s =>
			{
				s.FillRectangle(Color.Red, new VectorRectangle(10, 20, 30, 40));
				s.DrawLine(Color.Blue, 2, new Vector(0, 0), new Vector(50, 60));
				using (Font font = new Font("DejaVu Sans", 12))
				{
					// The angle brackets must come back as text, not markup.
					s.DrawText("Hi <you>", font, Color.Green, new VectorRectangle(0, 0, 200, 100), ContentAlignment.TopLeft);
					// Angles are degrees: text turned by 90 runs down through its center point.
					s.DrawText("Down", font, Color.Green, new Vector(100, 50), 90);
				}
			});

			Assert.Equal(Svg + "svg", svg.Name);
			Assert.Equal("0 0 625 312.5", (string)svg.Attribute("viewBox"));
			XElement rect = svg.Element(Svg + "rect");
			Assert.Equal(new[] {"10", "20", "30", "40", "#ff0000"}, new[] {"x", "y", "width", "height", "fill"}.Select(a => (string)rect.Attribute(a)));
			XElement line = svg.Element(Svg + "polyline");
			Assert.Equal("0,0 50,60", (string)line.Attribute("points"));
			Assert.Equal("#0000ff", (string)line.Attribute("stroke"));
			Assert.Equal("2", (string)line.Attribute("stroke-width"));
			Assert.Equal("none", (string)line.Attribute("fill"));
			XElement turned = svg.Elements(Svg + "text").Last();
			Assert.Equal("100", (string)turned.Attribute("x"));
			Assert.True((double)turned.Attribute("y") < 50);
			Assert.Equal("rotate(90 100 " + (string)turned.Attribute("y") + ")", (string)turned.Attribute("transform"));
			XElement text = svg.Element(Svg + "text");
			Assert.Equal("Hi <you>", text.Value);
			Assert.Equal("#008000", (string)text.Attribute("fill"));
		}

		[Fact]
		public void EndGroupClosesTransformAndClipOfItsGroup()
		{
			XElement svg = Draw(s =>
			{
				// Cosine and sine of 45° are 0.707; the translation 20,20 is the center of the
				// 10..30 square.
				s.DrawRectangle(Color.Black, new VectorRectangle(10, 10, 20, 20), 45);
				s.BeginGroup();
				s.ClipRectangle(new VectorRectangle(0, 0, 50, 50));
				s.FillEllipse(Color.Black, new VectorRectangle(0, 0, 80, 80));
				s.EndGroup();
				s.FillCircle(Color.Black, new Vector(5, 5), 3);
			});

			XElement rotated = svg.Element(Svg + "g").Element(Svg + "g");
			Assert.StartsWith("matrix(0.707 0.707 -0.707 0.707 20 20)", (string)rotated.Attribute("transform"));
			Assert.NotNull(rotated.Element(Svg + "rect"));
			// The clip group is nested in the second top-level group, the one BeginGroup opened.
			XElement clipped = svg.Elements(Svg + "g").ElementAt(1).Element(Svg + "g");
			string id = svg.Descendants(Svg + "clipPath").Single().Attribute("id").Value;
			Assert.Equal("url(#" + id + ")", (string)clipped.Attribute("clip-path"));
			Assert.NotNull(clipped.Element(Svg + "ellipse"));
			// The circle drawn after EndGroup is outside every group.
			Assert.NotNull(svg.Element(Svg + "circle"));
			// Transform outside a BeginGroup is refused.
			Assert.Throws<InvalidOperationException>(() => Draw(s => s.Transform(new Matrix())));
		}

		[Fact]
		public void FillsPathsAndWritesHtmlText()
		{
			XElement svg = Draw(s =>
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					// A closed Bézier figure must give a C segment ending in Z.
					path.AddBezier(0, 0, 10, 0, 10, 10, 0, 10);
					path.CloseFigure();
					s.FillPath(new SolidFill(Color.Red), path);
				}
				FormattedText text = new FormattedText();
				new HtmlReader().AppendText(text, "<b>Hello</b> world");
				s.DrawHtmlText(new VectorRectangle(0, 0, 200, 100), text);
			});

			XElement path = svg.Element(Svg + "path");
			Assert.Equal("M0,0 C10,0 10,10 0,10 Z", (string)path.Attribute("d"));
			Assert.Equal("#ff0000", (string)path.Attribute("fill"));
			Assert.Contains("Hello", svg.Element(Svg + "text").Value);
		}
	}
}
