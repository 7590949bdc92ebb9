/*
 * Lays out a paragraph's text runs into lines and gives each visible run an X/Y position. Prepare
 * appends a trailing whitespace run, then splits the runs into lines that fit the padded width and
 * caches them. PlaceFragments walks those lines, applies horizontal alignment to each line and
 * returns the non-whitespace runs with their coordinates. Both steps recompute Height as the sum
 * of line heights, and Width holds the padded available width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text;

namespace GarteTo.ReportingServices.XamlRendering.Utilities
{
	internal class ParagraphPlacer
	{
		public ParagraphPlacer(Paragraph paragraph)
		{
			_paragraph = paragraph;
		}

		public void Prepare(Graphics graphics, RectangleF bounds)
		{
			var fragments = new List<FragmentPosition>();
			foreach (var item in _paragraph.TextRuns)
			{
				fragments.Add(new FragmentPosition
				{
					Fragment = item
				});
			}
			fragments.Add(new FragmentPosition { Fragment = new TextRun { IsWhiteSpace = true } }); // fake whitespace to avoid exceptions
			_lines = DevideToLines(fragments,
			                       graphics,
			                       bounds.Width - _paragraph.Padding.Left - _paragraph.Padding.Right,
			                       bounds.Height - _paragraph.Padding.Top - _paragraph.Padding.Bottom);
		}
		
		public List<FragmentPosition> PlaceFragments(Graphics graphics, RectangleF bounds)
		{
			var result = new List<FragmentPosition>();
			// Lines are computed only on the first call. Later calls reuse the cached _lines even
			// if bounds change, so Prepare must be called again to reflow.
			if (_lines == null)
				Prepare(graphics, bounds);
			float currentTop = bounds.Y + _paragraph.Padding.Top;
			// Height is rebuilt here from the per-line metrics, overwriting the value Prepare
			// left.
			Height = 0;
			
			for (int i = 0; i < _lines.Count; i++)
			{
				var lineMetrics = _lines[i].GetMetrics(graphics);
				var availableWidth = bounds.Width - _paragraph.Padding.Left - _paragraph.Padding.Right;
				
				AlignmentMetrics metrics = CalulateAlignment(i, lineMetrics, availableWidth);
				
				var pos = bounds.X + _paragraph.Padding.Left + metrics.LeftShift;
				foreach (var fragmentPosition in _lines[i])
				{
					var size = fragmentPosition.Fragment.MeasureBlock(graphics);
					// Whitespace runs are not returned and do not advance pos by their own width.
					// They only add the justification gap, which is zero for every other
					// alignment.
					if (fragmentPosition.Fragment.IsWhiteSpace)
					{
						pos += metrics.AdditionalSpaceWidth;
						continue;
					}
					fragmentPosition.X = pos;
					fragmentPosition.Y = currentTop + size.Height - size.Height;
					pos += size.Width;
					result.Add(fragmentPosition);
				}
				currentTop += lineMetrics.Height;
				Height += lineMetrics.Height;
			}
			return result;
		}

		private AlignmentMetrics CalulateAlignment(int i, TextRunBlockMetrics lineMetrics, float availableWidth)
		{
			// The last line of a justified paragraph is laid out left-aligned, so it is not
			// stretched to the full width.
			AlignmentMetrics metrics = (i == _lines.Count - 1 ) &&
			                           _paragraph.HorizontalAlignment == HorizontalAlignment.Justify 
			                           	?
			                           		GetAlignmentMetrics(HorizontalAlignment.Left, lineMetrics, availableWidth)
			                           	:
			                           		GetAlignmentMetrics(lineMetrics, availableWidth);
			return metrics;
		}

		private AlignmentMetrics GetAlignmentMetrics(TextRunBlockMetrics metrics, float availableWidth)
		{
			return GetAlignmentMetrics(_paragraph.HorizontalAlignment, metrics, availableWidth);
		}

		

		/// <summary>
		/// Example with availableWidth 200 and a 150-wide line holding 2 whitespace blocks: Right
		/// shifts by 50, Center by 25, and Justify adds 25 to each space. An unmatched alignment
		/// falls back to default metrics.
		/// </summary>
		private AlignmentMetrics GetAlignmentMetrics(HorizontalAlignment alignment, TextRunBlockMetrics metrics, float availableWidth)
		{
			switch (alignment)
			{
				case HorizontalAlignment.Left:
					return new AlignmentMetrics()
					       	{
					       		LeftShift = 0,
					       	};
				case HorizontalAlignment.Right:
					return new AlignmentMetrics()
					       	{
					       		LeftShift = availableWidth - metrics.Width,
					       	};
				case HorizontalAlignment.Center:
					return new AlignmentMetrics()
					       	{
					       		LeftShift = (availableWidth - metrics.Width) / 2,
					       	};
				case HorizontalAlignment.Justify:
					return new AlignmentMetrics()
					       	{
					       		AdditionalSpaceWidth = (availableWidth - metrics.Width) / metrics.WhitespaceBlockCount,
					       	};
			}
			return new AlignmentMetrics();
		}


		/// <summary>
		/// Вычисление размещения по строкам.
		/// </summary>
		/// <param name="fragments">фрагменты</param>
		/// <param name="g">графика</param>
		/// <param name="width">доступная ширина</param>
		/// <param name="height">доступная высота</param>
		private List<List<FragmentPosition>> DevideToLines(List<FragmentPosition> fragments, Graphics g, float width, float height)
		{
			var result = new List<List<FragmentPosition>>();
			Width = width;
			Height = 0;
			var lineBuffer = new List<FragmentPosition>();
			var fragmentBuffer = new List<FragmentPosition>();
			float fragmentBufferWidth = 0;
			float lineWidth = 0;
			float nextLineHeight = 0;
			float lineHeight = 0;
			// The trailing whitespace run is what flushes the last word into a line. Without it,
			// the final word would stay in fragmentBuffer and be dropped.
			if (fragments.Count > 0)
				if (!fragments[fragments.Count - 1].Fragment.IsWhiteSpace)
					throw new ArgumentException("Fragments should end with whitespace fragment");
			for (int i = 0; i < fragments.Count; i++)
			{
				// Non-whitespace runs accumulate in fragmentBuffer as one word. Each whitespace
				// run then decides whether that word joins the current line or starts a new one.
				if (fragments[i].Fragment.IsWhiteSpace)
				{
					var whiteSpaceSize = fragments[i].Fragment.MeasureBlock(g);
					// The first word on a line is always accepted, even if it is wider than the
					// line. Otherwise, with width 100, a line of 60, a word of 30 and a space of
					// 5, the total is 95 < 100, so the word fits. A 40-wide word gives 105 and
					// wraps.
					if (lineBuffer.Count == 0 || lineWidth + fragmentBufferWidth + whiteSpaceSize.Width < width)
					{
						// Не достгнута ширина строки, двигаемся дальше

						// Если это не первый символ в строке, то добавляем пробел!
						if (lineBuffer.Count != 0)
							lineBuffer.Add(fragments[i]);
						lineBuffer.AddRange(fragmentBuffer);
						nextLineHeight = Math.Max(lineHeight, nextLineHeight);
						lineWidth += fragmentBufferWidth;
						fragmentBuffer.Clear();
						lineHeight = 0;
						fragmentBufferWidth = 0;
					}
					else
					{
						// слово не помещается в доступную строку, переносим
						Height += nextLineHeight;
						result.Add(lineBuffer);
						// The word that did not fit starts the next line, carrying its width and
						// height.
						lineBuffer = fragmentBuffer;
						fragmentBuffer = new List<FragmentPosition>();
						lineWidth = fragmentBufferWidth;
						nextLineHeight = lineHeight;
						fragmentBufferWidth = 0;
						lineHeight = 0;
					}
				}
				else
				{
					fragmentBuffer.Add(fragments[i]);
					var size = fragments[i].Fragment.MeasureBlock(g);
					fragmentBufferWidth += size.Width;
					lineHeight = Math.Max(size.Height, lineHeight);
				}
			}

			if (lineBuffer != null && lineBuffer.Count != 0)
			{
				Height += nextLineHeight;
				result.Add(lineBuffer);
			}

			return result;
		}

		public float Width { get; private set; }
		public float Height { get; private set; }

		private Paragraph _paragraph;
		private List<List<FragmentPosition>> _lines;

	}
}
