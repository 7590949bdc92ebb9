using System.Drawing;
using GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text;
using GarteTo.ReportingServices.XamlRendering.Utilities;
using Xunit;

namespace GarteTo.ReportingServices.XamlRendering.Tests
{
	public class ParagraphPlacerTests
	{
		/// <summary>
		/// Words are separated by whitespace runs, so word i is run 2i; run 4 is the third word.
		/// </summary>
		static Paragraph Words(HorizontalAlignment alignment, params string[] words)
		{
			var paragraph = new Paragraph { HorizontalAlignment = alignment };
			for (int i = 0; i < words.Length; i++)
			{
				if (i > 0)
					paragraph.TextRuns.Add(new TextRun { Text = " ", IsWhiteSpace = true });
				paragraph.TextRuns.Add(new TextRun { Text = words[i] });
			}
			return paragraph;
		}

		[Fact]
		public void WordsWrapOntoNewLinesWhenTheLineIsFull()
		{
			using (var bitmap = new Bitmap(1, 1))
			using (var g = Graphics.FromImage(bitmap))
			{
				var paragraph = Words(HorizontalAlignment.Left, "alpha", "beta", "gamma");
				float word = paragraph.TextRuns[0].MeasureBlock(g).Width;
				var placer = new ParagraphPlacer(paragraph);
				// Room for about one and a half words: each word gets its own line.
				var placed = placer.PlaceFragments(g, new RectangleF(10, 20, word * 1.5f, 0));

				Assert.Equal(3, placed.Count);
				Assert.Equal(10f, placed[0].X);
				Assert.Equal(20f, placed[0].Y);
				Assert.Equal(10f, placed[1].X);
				Assert.True(placed[1].Y > placed[0].Y && placed[2].Y > placed[1].Y);
				// The height runs from the rectangle's top, at 20, to the bottom of the last line.
				Assert.Equal(placed[2].Y + paragraph.TextRuns[4].MeasureBlock(g).Height - 20f, placer.Height, 3);
			}
		}

		[Fact]
		public void RightAndJustifiedLinesEndAtTheRightEdge()
		{
			using (var bitmap = new Bitmap(1, 1))
			using (var g = Graphics.FromImage(bitmap))
			{
				var right = Words(HorizontalAlignment.Right, "one");
				var placed = new ParagraphPlacer(right).PlaceFragments(g, new RectangleF(0, 0, 200, 0));
				// A right-aligned line ends exactly at the width of 200.
				Assert.Equal(200f, placed[0].X + right.TextRuns[0].MeasureBlock(g).Width, 2);

				// A justified line that wraps is stretched to the full width; its last line is not.
				var justified = Words(HorizontalAlignment.Justify, "ab", "cd", "ef", "gh", "ij", "kl", "mn", "op");
				// Six widths of a two-letter word hold several words with their spaces but not all
				// eight, so the text wraps.
				float width = justified.TextRuns[0].MeasureBlock(g).Width * 6;
				placed = new ParagraphPlacer(justified).PlaceFragments(g, new RectangleF(0, 0, width, 0));
				var firstLineEnd = 0f;
				var last = placed[placed.Count - 1];
				foreach (var item in placed)
				{
					if (item.Y == placed[0].Y)
						firstLineEnd = item.X + item.Fragment.MeasureBlock(g).Width;
				}
				Assert.True(last.Y > placed[0].Y);
				Assert.Equal(width, firstLineEnd, 2);
				Assert.True(last.X + last.Fragment.MeasureBlock(g).Width < width);
			}
		}
	}
}
