using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Flash;
using Xunit;

namespace GarteTo.Writers.Flash.Tests
{
	public class FlashStreamTests
	{
		// One internal unit (1/300 inch) is 6.4 twips, so multiples of 5 give whole twips.
		private static byte[] Draw(Action<GraphicStream> paint)
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			// The 500 × 250 unit stage is 3200 × 1600 twips (500 × 6.4).
			GraphicStream graph = new FlashStream(writer, new Vector(500, 250));
			paint(graph);
			// The SWF must be flushed into the BinaryWriter before the writer flushes into the
			// stream.
			graph.Flush();
			writer.Flush();
			return stream.ToArray();
		}

		/// <summary>
		/// Tag code 32 is DefineShape3; tag[1] is the offset of the tag's body.
		/// </summary>
		private static List<string> Shapes(byte[] swf, List<int[]> tags)
		{
			List<string> shapes = new List<string>();
			foreach (int[] tag in tags)
				if (tag[0] == 32)
					shapes.Add(string.Join(" | ", new SwfReader(swf, tag[1]).ShapeRecords()));
			return shapes;
		}

		[Fact]
		public void DrawsFilledShapeLineAndTextIntoSwf()
		{
			byte[] swf = Draw(delegate(GraphicStream g)
			{
				g.FillRectangle(new SolidFill(Color.Red), new VectorRectangle(50, 25, 100, 50));
				g.DrawLine(new SimpleStroke(LineStyle.Solid, Color.Blue, 2), new Vector[] { new Vector(0, 0), new Vector(250, 125), new Vector(500, 0) });
				g.DrawText("Hello", new Font("Arial", 12), new SolidFill(Color.Black), new VectorRectangle(100, 100, 200, 50), ContentAlignment.TopLeft);
			});

			Assert.Equal("FWS", Encoding.ASCII.GetString(swf, 0, 3));
			Assert.Equal(6, swf[3]);
			// Uncompressed "FWS", version 6, then the whole file length as a little-endian int.
			Assert.Equal(swf.Length, BitConverter.ToInt32(swf, 4));
			SwfReader reader = new SwfReader(swf, 8);
			Assert.Equal(new int[] { 0, 3200, 0, 1600 }, reader.Rect());
			// Frame rate 256 is 1.0 in 8.8 fixed point, then a frame count of 1.
			Assert.Equal(256, reader.UI16());
			Assert.Equal(1, reader.UI16());

			List<int[]> tags = reader.Tags();
			// Each shape is followed by its placement, and the font definition (48) precedes the
			// edit-text tag (37) that uses it.
			Assert.Equal(new int[] { 32, 26, 32, 26, 48, 37, 26, 1, 0 }, tags.ConvertAll(t => t[0]).ToArray());
			Assert.Equal(new string[]
				{
					"M320,160 f1 s0 | L960,160 | L960,480 | L320,480 | L320,160",
					"M0,0 f0 s1 | L1600,800 | L3200,0"
				}, Shapes(swf, tags).ToArray());

			SwfReader text = new SwfReader(swf, tags[5][1]);
			text.UI16();
			// Bounds 100,100 200×50 give x 640..1920 and y 640..960.
			Assert.Equal(new int[] { 640, 1920, 640, 960 }, text.Rect());
			for (int i = 0; i < 19; i++)
				text.UI8();
			Assert.Equal("", text.String());
			Assert.Equal("<p align=\"left\">Hello</p>", text.String());
		}

		[Fact]
		public void TextWithAmpersandAndAccentsIsWrittenAsEscapedUtf8()
		{
			byte[] swf = Draw(delegate(GraphicStream g)
			{
				g.DrawText("Crème & brûlée", new Font("Arial", 12), new SolidFill(Color.Black), new VectorRectangle(100, 100, 200, 50), ContentAlignment.TopLeft);
			});
			SwfReader reader = new SwfReader(swf, 8);
			reader.Rect();
			// Skips the frame rate and frame count together.
			reader.UI32();
			List<int[]> tags = reader.Tags();
			SwfReader text = new SwfReader(swf, tags.Find(t => t[0] == 37)[1]);
			text.UI16();
			text.Rect();
			for (int i = 0; i < 19; i++)
				text.UI8();
			text.String();
			// Latin-1 turns each char back into its byte, so the UTF-8 text and the escaped
			// ampersand can be checked.
			string html = Encoding.UTF8.GetString(Encoding.GetEncoding(28591).GetBytes(text.String()));
			Assert.Equal("<p align=\"left\">Crème &amp; brûlée</p>", html);
		}

		[Fact]
		public void CircleIsFilledAsClosedCurves_OpenPathIsNotFilled()
		{
			// Two segments with no closing one: the shape must keep fill style 0 and gain no line
			// back to 0,0.
			GraphicsPath open = new GraphicsPath();
			open.AddLine(0, 0, 50, 0);
			open.AddLine(50, 0, 50, 50);
			byte[] swf = Draw(delegate(GraphicStream g)
			{
				g.FillCircle(new SolidFill(Color.Green), new Vector(250, 125), 50);
				g.FillPath(new SolidFill(Color.Green), open, new VectorRectangle(0, 0, 50, 50));
			});
			SwfReader reader = new SwfReader(swf, 8);
			reader.Rect();
			reader.UI32();
			List<string> shapes = Shapes(swf, reader.Tags());

			Assert.Equal("M0,0 f0 s0 | L320,0 | L320,320", shapes[1]);
			string[] records = shapes[0].Split(new string[] { " | " }, StringSplitOptions.None);
			// Center 250,125 and radius 50 give 1600,800 and 320 twips; the circle starts at its
			// rightmost point 1920,800.
			Assert.Equal("M1920,800 f1 s0", records[0]);
			Assert.EndsWith(" 1920,800", records[records.Length - 1]);
			// Every anchor and every curve's middle lies on the circle (center 1600,800, radius 320).
			double x = 1920, y = 800;
			for (int i = 1; i < records.Length; i++)
			{
				string[] p = records[i].Substring(1).Replace(' ', ',').Split(',');
				double cx = double.Parse(p[0]), cy = double.Parse(p[1]), ax = double.Parse(p[2]), ay = double.Parse(p[3]);
				Assert.InRange(Math.Sqrt(Math.Pow(ax - 1600, 2) + Math.Pow(ay - 800, 2)), 318, 322);
				// Midpoint of a quadratic curve at t = 0.5 is (start + 2·control + end) / 4; a
				// 2-twip tolerance allows rounding.
				double mx = (x + 2 * cx + ax) / 4, my = (y + 2 * cy + ay) / 4;
				Assert.InRange(Math.Sqrt(Math.Pow(mx - 1600, 2) + Math.Pow(my - 800, 2)), 318, 322);
				x = ax;
				y = ay;
			}
		}

		[Fact]
		public void TextOfNegativeSizeIsRefused()
		{
			FlashWriter writer = new FlashWriter(new BinaryWriter(new MemoryStream()));
			writer.StartDocument(Vector.Empty);
			Assert.Throws<ArgumentOutOfRangeException>(() =>
				writer.DrawText(new VectorRectangle(0, 0, -50, 50), "Hello", new Font("Arial", 12), Color.Black, StringAlignment.Near));
		}
	}
}
