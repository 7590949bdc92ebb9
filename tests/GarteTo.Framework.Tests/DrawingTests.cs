/*
 * These tests paint through GDIPlusStream onto small white bitmaps and check chosen pixels. They
 * cover fills, strokes, clipping and transforms inside groups, gradients, and HTML text drawn into
 * a rectangle. Other tests measure text layout at two widths, read RTF, freeze atoms and text
 * formats, cap pen widths and convert between units. The pixel tests allow some tolerance, so
 * antialiased edges still pass.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Text;
using GarteTo.Framework.Utilities;
using Xunit;

namespace GarteTo.Framework.Tests
{
	/// <summary>
	/// Draws through the GDI+ GraphicStream onto a 300 dpi bitmap, where one internal unit
	/// (1/300 inch) is one pixel, and reads the pixels back.
	/// </summary>
	public class DrawingTests
	{
		static Bitmap NewPage()
		{
			Bitmap bitmap = new Bitmap(200, 200);
			// The resolution is set before Graphics.FromImage, so the graphics works at 300 dpi.
			bitmap.SetResolution(300, 300);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(Color.White);
			return bitmap;
		}

		static bool Near(Color c, Color expected)
		{
			// Each channel may differ from the expected colour by at most 39.
			return Math.Abs(c.R - expected.R) < 40 && Math.Abs(c.G - expected.G) < 40 && Math.Abs(c.B - expected.B) < 40;
		}

		[Fact]
		public void FillsStrokesClipsAndTransformsInInternalUnits()
		{
			using (Bitmap page = NewPage())
			{
				using (Graphics g = Graphics.FromImage(page))
				{
					GraphicStream stream = new GDIPlusStream(g);
					// The red square covers 10 to 50 on both axes, so (30, 30) is red and (60, 60)
					// is white.
					stream.FillRectangle(Color.Red, new VectorRectangle(10, 10, 40, 40));
					// A 3 pixel stroke is about 9.4 internal units wide.
					stream.DrawLine(new SimpleStroke(LineStyle.Solid, Color.Blue, 3), new Vector(0, 100), new Vector(200, 100));

					// The group bounds the clip, so the green fill covers only 120 to 140, and the
					// clip ends with EndGroup.
					stream.BeginGroup();
					stream.ClipRectangle(new VectorRectangle(120, 120, 20, 20));
					stream.FillRectangle(Color.Green, new VectorRectangle(100, 100, 100, 100));
					stream.EndGroup();

					// The translation is bounded by its group too, so the ellipse covers 150 to
					// 170 by 20 to 40 and (160, 30) falls inside it.
					stream.BeginGroup();
					Matrix move = new Matrix();
					move.Translate(150, 20);
					stream.Transform(move);
					stream.FillEllipse(Color.Black, new VectorRectangle(0, 0, 20, 20));
					stream.EndGroup();
					// Pending drawing is flushed before the bitmap is disposed of and read.
					stream.Flush();
				}
				Assert.True(Near(page.GetPixel(30, 30), Color.Red));
				Assert.True(Near(page.GetPixel(60, 60), Color.White));
				// The 9.4-unit stroke centred on y 100 covers about 95.3 to 104.7, so row 104 is
				// blue and row 110 is white.
				Assert.True(Near(page.GetPixel(50, 104), Color.Blue));
				Assert.True(Near(page.GetPixel(50, 110), Color.White));
				Assert.True(Near(page.GetPixel(130, 130), Color.Green));
				// Outside the clip, and the clip ends with its group.
				Assert.True(Near(page.GetPixel(110, 110), Color.White));
				Assert.True(Near(page.GetPixel(190, 190), Color.White));
				Assert.True(Near(page.GetPixel(160, 30), Color.Black));
				// (5, 30) lies left of the red square.
				Assert.True(Near(page.GetPixel(5, 30), Color.White));
			}
		}

		[Fact]
		public void GradientFillsRunFromStartToEndColor()
		{
			using (Bitmap page = NewPage())
			{
				using (Graphics g = Graphics.FromImage(page))
				{
					GraphicStream stream = new GDIPlusStream(g);
					// With an angle of 0, the gradient runs from black at the left to white at the
					// right.
					stream.FillRectangle(new LinearGradientFill(Color.Black, Color.White, 0), new VectorRectangle(0, 0, 200, 100));
					ConicalFill conical = new ConicalFill(0);
					conical.Colors.Add(new GradientColor(Color.Red, 0));
					conical.Colors.Add(new GradientColor(Color.Blue, 1));
					stream.FillRectangle(conical, new VectorRectangle(0, 100, 200, 100));
				}
				Color left = page.GetPixel(5, 50);
				Color right = page.GetPixel(195, 50);
				Assert.True(left.R < 40 && right.R > 215);
				// The conical sweep starts red at 0 degrees (right of the center) and turns blue
				// towards 360 degrees, just above it.
				Assert.True(page.GetPixel(190, 152).R > page.GetPixel(190, 152).B);
				Assert.True(page.GetPixel(190, 146).B > page.GetPixel(190, 146).R);
			}
		}

		[Fact]
		public void DrawsHtmlTextInsideItsRectangle()
		{
			FormattedText text = new FormattedText();
			new HtmlReader().AppendText(text, "<b>Hello</b> world");
			using (Bitmap page = NewPage())
			{
				using (Graphics g = Graphics.FromImage(page))
					new GDIPlusStream(g).DrawHtmlText(new VectorRectangle(10, 10, 180, 100), text);
				int dark = 0;
				for (int x = 0; x < 200; x++)
					for (int y = 0; y < 200; y++)
						if (page.GetPixel(x, y).GetBrightness() < 0.5f)
						{
							// Every dark pixel must lie inside the rectangle 10 to 190 by 10 to
							// 110. More than 50 dark pixels shows that text was drawn at all.
							Assert.True(x >= 10 && y >= 10 && x < 190 && y < 110);
							dark++;
						}
				Assert.True(dark > 50);
			}
		}

		[Fact]
		public void WordsStayOnOneLineUntilTheWidthRunsOut()
		{
			FormattedText text = new FormattedText();
			new HtmlReader().AppendText(text, "one two three four");
			using (Bitmap page = NewPage())
			using (Graphics g = Graphics.FromImage(page))
			{
				GDIPlusFormattedTextBuilder builder = new GDIPlusFormattedTextBuilder(g);
				// At a width of 100000 units, all four words fit on one line.
				double oneLine = text.GetFormattedTextHeight(builder, 100000);
				// The width of "three" in 12 point Times New Roman sets the narrow width of 1.2
				// times that word.
				double word = builder.GetTextMetric("three", new TextStyle(new FontDescriptor("Times New Roman", 12))).Width;
				text.Resize();
				// Narrower than two words: each word takes a line of its own.
				Assert.True(text.GetFormattedTextHeight(builder, word * 1.2) > oneLine * 3);
			}
		}

		[Fact]
		public void TextWithTrailingSpacesSplitsIntoTwoParts()
		{
			// The trailing spaces are dropped: the first part is "a" and the second part is empty.
			TwoPartsText parts = TextUtilities.DevideStringOnTwoParts("a   ");
			Assert.Equal("a", parts.Part1);
			Assert.Equal("", parts.Part2);
		}

		[Fact]
		public void RtfUnderlineHoldsAcrossANestedGroup()
		{
			FormattedText text = new FormattedText();
			// The bold group closes inside the underline group. The HTML must open the underline
			// and never close it.
			new RtfReader().AppendText(text, @"{\rtf1 {\ul a{\b b}c}}");
			string html = text.GetHtmlText();
			Assert.Contains("<u>a", html);
			Assert.DoesNotContain("</u>", html);
		}

		[Fact]
		public void FrozenAtomRefusesChangesAndItsCloneDoesNot()
		{
			SolidFill fill = new SolidFill(Color.Red);
			// Freezing returns an equal but distinct object, and freezing an already frozen atom
			// returns that same object.
			SolidFill frozen = (SolidFill)Atom.GetImmutableOrNull(fill);
			Assert.NotSame(fill, frozen);
			Assert.Equal(fill, frozen);
			Assert.Same(frozen, Atom.GetImmutableOrNull(frozen));
			Assert.Throws<InvalidOperationException>(() => frozen.Color = Color.Blue);
			// Setters on the frozen atom throw, but its clone can be changed.
			SolidFill copy = (SolidFill)frozen.Clone();
			copy.Color = Color.Blue;
			Assert.Equal(Color.Blue.ToArgb(), copy.Color.ToArgb());
		}

		[Fact]
		public void FrozenDateFormatKeepsItsOwnMask()
		{
			TextFormat format = new TextFormat();
			format.FormatStyle = TextFormatStyle.Date;
			format.FormatMask = "yyyy-MM-dd";
			// The frozen copy keeps the mask and formats the same date as the original.
			TextFormat frozen = (TextFormat)Atom.GetImmutableOrNull(format);
			Assert.Equal("yyyy-MM-dd", frozen.FormatMask);
			Assert.Equal(format.FormatValue(new DateTime(2020, 1, 2)), frozen.FormatValue(new DateTime(2020, 1, 2)));
		}

		[Fact]
		public void CappedPenIsScaledByTheUnitBelowTheCap()
		{
			// With this unit, a width of 1 stays under the cap of 3, so the capped pen matches the
			// plain one. A width of 5 comes out at the cap, 3.
			Unit unit = new Unit("", "", 2);
			using (Pen capped = new BorderLine(LineStyle.Solid, Color.Black, 1).CreatePen(unit, 3))
			using (Pen plain = new BorderLine(LineStyle.Solid, Color.Black, 1).CreatePen(unit))
				Assert.Equal(plain.Width, capped.Width);
			using (Pen capped = new BorderLine(LineStyle.Solid, Color.Black, 5).CreatePen(unit, 3))
				Assert.Equal(3, capped.Width);
		}

		[Fact]
		public void UnitsConvertThroughTheInternalUnit()
		{
			// One inch is 300 internal units and 25.4 millimetres, and 72 points equal 96 pixels.
			// An unknown unit name throws ArgumentException.
			Assert.Equal(300, Unit.Convert(1, Unit.Inch, Unit.InternalUnit), 6);
			Assert.Equal(25.4, Unit.Convert(1, Unit.Inch, Unit.Millimeter), 6);
			Assert.Equal(96, Unit.Convert(72, Unit.Point, Unit.Pixel), 6);
			Assert.Same(Unit.Millimeter, Unit.FromName("MM"));
			Assert.Throws<ArgumentException>(() => Unit.FromName("furlong"));
		}
	}
}
