/*
 * Lays out a paragraph's text fragments into lines inside a rectangle and emits them through an
 * IFormattedTextBuilder. Build merges flagged fragments, then calls OutLine once per line.
 * CalculateLineMetric and CalculateFragments measure each line, pick its last allowed break and,
 * when one fragment is too wide, cut it through SplitFragments and GetSplitIndex. OutLine then
 * moves the baseline down, works out justified space widths and draws each fragment and underline
 * at positions set by the alignment. The fragment list and the startIndex/endIndex pair passed by
 * ref are shared by these steps, and splitting inserts new fragments into the list during layout.
 */
using System;
using GarteTo.Framework.Drawing;

#pragma warning disable 1591

namespace GarteTo.Framework.Text
{
	internal class Paragraph
	{
		// Members

		private ParagraphStyle style = new ParagraphStyle(ParagraphAlignment.Left);
		private FragmentCollection fragments = new FragmentCollection();
		/// <summary>
		/// Starts true, is set true again by Recalculate and is set false at the end of Build.
		/// </summary>
		private bool invalid = true;

		// Constructs

		public Paragraph(ParagraphStyle style)
		{
			this.style = style;
		}
		public Paragraph()
			: this(new ParagraphStyle(ParagraphAlignment.Left))
		{
		}

		// Properties

		public ParagraphStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}

		public FragmentCollection Fragments
		{
			get
			{
				return fragments;
			}
		}

		// Methods

		public void Recalculate()
		{
			invalid = true;
		}

		/// <summary>
		/// Lays out lines from rect.Top until the fragments run out or the baseline passes
		/// rect.Bottom, then returns the part of rect below the last line. Example: Top 0, Height
		/// 100, last baseline 40 and descent 5 give a rectangle starting at Y 45 with height 55.
		/// </summary>
		public VectorRectangle Build(IFormattedTextBuilder builder,
			VectorRectangle rect)
		{
			MergeFragments();

			double curY = rect.Top;
			double lineAscent = 0;
			double lineDescent = 0;
			double previousDescent = 0;

			builder.NewParagraph(Style);

			if ((fragments != null) && (fragments.Count != 0))
			{
				int startIndex = 0;
				int endIndex = 0;

				while (startIndex < fragments.Count)
				{
					lineAscent = 0;
					lineDescent = 0;
					OutLine(builder, ref curY, ref startIndex, ref endIndex, ref lineAscent, ref lineDescent, ref previousDescent, rect);
					// The line that crossed the bottom has already been emitted; only the
					// following lines are dropped.
					if (curY > rect.Bottom)
						break;
				}
			}

			invalid = false;

			return new VectorRectangle(
				rect.Left,
				(float)(curY + lineDescent),
				rect.Width,
				(float)(rect.Height - (curY + lineDescent - rect.Top)));
		}

		/// <summary>
		/// Stepping i back re-checks the merged fragment, so a chain of flagged fragments collapses
		/// into one.
		/// </summary>
		private void MergeFragments()
		{
			for (int i = 0; i < fragments.Count - 1; i++)
			{
				if (!fragments[i].ShouldBeMerged) continue;
				fragments[i].Merge(fragments[i + 1]);
				fragments.RemoveAt(i + 1);
				i--;
			}
		}

		/// <summary>
		/// Adds the widths of the fragments glued to this one by NeverBreak. Example: A(NeverBreak,
		/// 10), B(NeverBreak, 5), C(CanBreak, 7) give 22 for A, because each fragment after a
		/// NeverBreak one joins the run.
		/// </summary>
		double GetFragmentWidth(int index)
		{
			double res = 0;
			TextMetric metric = fragments[index].TextMetric;
			res = metric.Width;

			for (int i = index + 1; (i < fragments.Count) && (fragments[i - 1].FragmentType == FragmentType.NeverBreak); i++)
				res += fragments[i].TextMetric.Width;

			return res;
		}

		/// <summary>
		/// A NeverBreak fragment ends the line if its whole glued run does not fit. A CanBreak or
		/// WordsSplit fragment at the start of a line is always kept. Any other type, such as
		/// AlwaysBreak, always ends the line.
		/// </summary>
		bool IsLineEnd(double maxWidth, double passedWidth, Fragment fragment, bool isFirstFragment)
		{
			bool res = true;
			if (fragment.FragmentType == FragmentType.NeverBreak)
			{
				int index = fragments.IndexOf(fragment);
				double size = 0;
				TextMetric metric = fragment.TextMetric;
				size = metric.Width;
				for (int i = index + 1; (i < fragments.Count) && (fragments[i - 1].FragmentType == FragmentType.NeverBreak); i++)
					size += fragments[i].TextMetric.Width;
				return !(passedWidth + size < maxWidth);
			}
			else if ((fragment.FragmentType == FragmentType.CanBreak) || (fragment.FragmentType == FragmentType.WordsSplit))
			{
				if (isFirstFragment)
					res = false;
				else
					res = !(passedWidth + fragment.TextMetric.Width < maxWidth);
			}
			return res;
		}

		void CorrectLineMetric(ref double passedWidth, ref double ascent, ref double descent, TextMetric metric)
		{
			passedWidth += metric.Width;
			CorrectLineMetric(ref ascent, ref descent, metric);
		}

		/// <summary>
		/// Keeps the ascent and descent of the fragment with the largest descent as a pair.
		/// Example: a line with ascent 10 and descent 3, meeting a fragment with ascent 8 and
		/// descent 4, ends up with ascent 8.
		/// </summary>
		void CorrectLineMetric(ref double ascent, ref double descent, TextMetric metric)
		{
			if (descent < metric.Descent)
			{
				descent = metric.Descent;
				ascent = metric.Ascent;
			}
		}

		/// <summary>
		/// Copies the break state only when condition holds. The call after the fragment loop uses
		/// it in reverse to roll the line back to its last break.
		/// </summary>
		void StoreCanBreak(ref int canBreakIndex, int endIndex, ref double canWidth, double passedWidth, ref double canAscent, double ascent, ref double canDescent, double descent, bool condition)
		{
			if (condition)
			{
				canBreakIndex = endIndex;
				canWidth = passedWidth;
				canAscent = ascent;
				canDescent = descent;
			}
		}

		private double CalculateFragments(IFormattedTextBuilder builder, ref int endIndex,
			ref double ascent, ref double descent, double width, ref int startIndex, ref int spaceCount)
		{
			int canBreakIndex = endIndex;
			double canAscent = ascent;
			double canDescent = descent;
			double passedWidth;
			double canWidth;

			// The first line of the paragraph starts at FirstIndent and every later line starts at
			// LeftIndent.
			if (endIndex == 0)
				passedWidth = Style.FirstIndent;
			else
				passedWidth = Style.LeftIndent;

			canWidth = passedWidth;

			bool isNeverBreak = false;
			// Measures all remaining fragments up front, so the walk below and IsLineEnd can read
			// their widths.
			for (int j = endIndex; j < fragments.Count; j++)
			{
				TextMetric metric = fragments[j].TextMetric;
				if (!metric.IsCalculated)
				{
					fragments[j].TextMetric = builder.GetTextMetric(fragments[j].Text, fragments[j].Style);
				}
			}

			while (endIndex < fragments.Count)
			{
				Fragment fragment = fragments[endIndex];
				endIndex++;
				TextMetric metric = fragment.TextMetric;

				bool isFirstFragment = endIndex - 1 == startIndex;

				// An empty fragment at the start of a line is skipped by moving startIndex
				// forward, so the line never begins with it.
				bool isNull = isFirstFragment && fragment.Text.Length == 0
							  && fragment.FragmentType != FragmentType.AlwaysBreak;

				if (isNull)
				{
					startIndex++;
				}
				else if (!IsLineEnd(width - Style.RightIndent, passedWidth, fragment, isFirstFragment))
				{
					CorrectLineMetric(ref passedWidth, ref ascent, ref descent, metric);
					StoreCanBreak(ref canBreakIndex, endIndex, ref canWidth, passedWidth, ref canAscent, ascent, ref canDescent, descent,
						fragment.FragmentType == FragmentType.WordsSplit || fragment.FragmentType == FragmentType.CanBreak);
					// Each WordsSplit fragment on the line counts as one space that justification
					// can widen.
					if (fragment.FragmentType == FragmentType.WordsSplit)
						spaceCount++;
				}
				else
				{
					// A fragment after a NeverBreak one is glued to it, so its width joins the
					// line even though it overflows.
					if (isNeverBreak) CorrectLineMetric(ref passedWidth, ref ascent, ref descent, metric);
					CorrectLineMetric(ref ascent, ref descent, metric);
					StoreCanBreak(ref canBreakIndex, endIndex, ref canWidth, passedWidth, ref canAscent, ascent, ref canDescent, descent,
						fragment.FragmentType == FragmentType.AlwaysBreak);
					break;
				}
				if (!isNull)
					isNeverBreak = fragment.FragmentType == FragmentType.NeverBreak;
			}

			// If a break point after startIndex was recorded, the line is cut back to it together
			// with its width and metrics.
			StoreCanBreak(ref endIndex, canBreakIndex, ref passedWidth, canWidth, ref ascent, canAscent, ref descent, canDescent, (canBreakIndex != startIndex));

			// The line still overflows when it has no usable break, so the overflowing fragment is
			// cut.
			if (passedWidth > width)
			{
				SplitFragments(builder, ref passedWidth, ref endIndex, canBreakIndex, width);
			}

			// If the last fragment is AlwaysBreak fragment, then we should remove it
			if (endIndex == fragments.Count && endIndex > 0 && fragments[endIndex - 1].FragmentType == FragmentType.AlwaysBreak &&
				(Style.BreakType & ParagraphBreakType.Bottom) != ParagraphBreakType.Bottom)
			{
				endIndex--;
			}

			// Whitespace-only fragments after the break are pulled onto this line so the next line
			// does not start with them. This does not happen when the line ends with AlwaysBreak.
			while (endIndex < fragments.Count && endIndex - 1 > 0 && fragments[endIndex - 1].FragmentType != FragmentType.AlwaysBreak &&
				fragments[endIndex].Text.Trim().Length == 0 && fragments[endIndex].Text.Length != 0)
			{
				endIndex++;
				passedWidth += fragments[endIndex - 1].TextMetric.Width;
			}

			return passedWidth;
		}

		/// <summary>
		/// Drops fragments from the line end until the width fits, then asks GetSplitIndex how many
		/// characters of the next fragment fit.
		/// </summary>
		private void SplitFragments(IFormattedTextBuilder builder, ref double passedWidth, ref int endIndex, int canBreakIndex, double width)
		{
			// Remove fragments from line  and determine split index
			double currentWidth = passedWidth;

			while (currentWidth >= width && endIndex >= canBreakIndex && endIndex > 0)
			{
				currentWidth -= fragments[endIndex - 1].TextMetric.Width;
				endIndex--;
			}
			Fragment fragment = fragments[endIndex];
			int splitIndex = GetSplitIndex(builder, fragment, currentWidth, width);
			passedWidth = currentWidth;

			// No character fits, so the fragment moves whole to the next line.
			if (splitIndex == 0) return;

			// Calculate size of part of fragment
			Fragment newFragment = fragment.GetSubFragment(splitIndex);

			// The current fragment is measured again if its metric is no longer calculated, then
			// counted on this line. The fragment returned by GetSubFragment is inserted right
			// after it.
			TextMetric metric = fragments[endIndex].TextMetric;
			if (!metric.IsCalculated)
			{
				fragments[endIndex].TextMetric = builder.GetTextMetric(fragments[endIndex].Text, fragments[endIndex].Style);
			}
			passedWidth += fragments[endIndex].TextMetric.Width;
			endIndex++;
			// Add new fragment
			if (newFragment != null)
			{
				fragments.Insert(endIndex, newFragment);
			}
		}

		/// <summary>
		/// A WordsSplit fragment at the line end stays in the line but is taken out of its width
		/// and space count. This way it affects neither alignment nor justification.
		/// </summary>
		double CalculateLineMetric(IFormattedTextBuilder builder, ref int startIndex, ref int endIndex,
								double width, ref double lineAscent, ref double lineDescent, ref int spaceCount)
		{
			spaceCount = 0;

			endIndex = startIndex;
			spaceCount = 0;
			// Calculate endIndex and lineAscent and lineDescent
			double passedWidth = CalculateFragments(builder, ref endIndex, ref lineAscent,
				ref lineDescent, width, ref startIndex, ref spaceCount);

			// Remove space at the end of line
			if (endIndex > 0 && endIndex <= fragments.Count && fragments[endIndex - 1].FragmentType == FragmentType.WordsSplit)
			{
				passedWidth -= fragments[endIndex - 1].TextMetric.Width;
				spaceCount--;
			}

			return passedWidth;
		}

		private void OutLine(IFormattedTextBuilder builder, ref double curY, ref int startIndex, ref int endIndex,
			ref double lineAscent, ref double lineDescent, ref double previousDescent, VectorRectangle rect)
		{
			int spaceCount = 0;
			// Get previous metric
			if (startIndex > 0)
				builder.OutText("", fragments[startIndex - 1].Style, new TextMetric(), 0);

			// Calclate left indent of string
			double passedWidth = CalculateLineMetric(builder, ref startIndex, ref endIndex, rect.Width, ref lineAscent, ref lineDescent, ref spaceCount);

			// The line counts as a paragraph end if one of the two fragments before it is an
			// AlwaysBreak, or if it starts on a final AlwaysBreak.
			bool isParagraphEnd = (startIndex > 0 && fragments[startIndex - 1].FragmentType == FragmentType.AlwaysBreak) ||
				(startIndex > 1 && fragments[startIndex - 2].FragmentType == FragmentType.AlwaysBreak) ||
				(startIndex == fragments.Count - 1 && fragments[startIndex].FragmentType == FragmentType.AlwaysBreak);


			double startPosition;

			if (startIndex == 0)
				startPosition = Style.FirstIndent;
			else
				startPosition = Style.LeftIndent;

			// Calculate start of string and calculate real line metric
			double curX = startPosition;
			// The baseline moves by the previous line's descent, the spacing and this line's
			// ascent. Example: 3 + 2 + 12 moves it 17.
			double rowHeight = previousDescent + Style.LineSpasing + lineAscent;
			curY += rowHeight;


			// The height passed to NewLine works out to spacing + ascent + descent.
			TextMetric textMetric = new TextMetric(rect.Width, rowHeight + lineDescent - previousDescent, lineAscent, isParagraphEnd);
			builder.NewLine(new Vector((float)(rect.Left + curX), (float)curY), textMetric);

			double spaceWidth = 0;
			bool close = (Style.BreakType & ParagraphBreakType.Bottom) == ParagraphBreakType.Bottom;

			// The leftover width is shared among the spaces. OutText applies it only under Justify
			// alignment.
			spaceWidth = (rect.Width - passedWidth) / spaceCount;

			// The last line is not stretched unless BreakType includes Bottom. Lines ending in
			// AlwaysBreak are never stretched.
			if ((endIndex < 0) || (endIndex == fragments.Count))
				if (!close)
					spaceWidth = 0;
			if ((spaceWidth > 0) && (endIndex > 0) && (endIndex <= fragments.Count) && (fragments[endIndex - 1].FragmentType == FragmentType.AlwaysBreak))
				spaceWidth = 0;

			bool firstWordSplit = false;

			for (int i = startIndex; i < endIndex; i++)
			{
				Fragment fragment = fragments[i];
				TextMetric part_metric = fragment.TextMetric;
				// On the first line, leading spaces are not widened, and each one removes itself
				// from the share. Example: leftover 30 with 3 spaces gives 10, and after one
				// leading space it gives 15.
				firstWordSplit = firstWordSplit || ((startIndex > 0) || (fragment.FragmentType != FragmentType.WordsSplit));

				if (!firstWordSplit)
				{
					if (spaceCount > 1)
						spaceWidth = (rect.Width - passedWidth)/(--spaceCount);
					else
						spaceWidth = 0;
				}

				// An empty last fragment is not output.
				if ((i != endIndex - 1) || (fragment.Text.Length > 0))
					curX += OutText(builder, fragment, part_metric, passedWidth, curX, rect, firstWordSplit ? spaceWidth : 0);
			}
			OutUnderline(builder, startIndex, endIndex, curY, spaceWidth, passedWidth, rect);

			// If no fragment was consumed, startIndex still moves on by one, so the loop in Build
			// always advances.
			if (startIndex < endIndex)
				startIndex = endIndex;
			else if (startIndex == endIndex)
				startIndex++;
			previousDescent = lineDescent;
		}

		/// <summary>
		/// Moves across a run of underlined fragments and adds their widths and widened spaces to
		/// shift. It returns half the average descent of the non-space fragments as the underline
		/// offset. Example: descents 4 and 6 give 2.5.
		/// </summary>
		double CalculateUnderline(ref int currentIndex, ref double shift, double spaceWidth, int endIndex)
		{
			int count = 0;
			double size = 0;
			while (currentIndex < endIndex && fragments[currentIndex].Style.Underline == FontStyleMode.On)
			{
				shift += fragments[currentIndex].TextMetric.Width;
				if (fragments[currentIndex].FragmentType == FragmentType.WordsSplit)
				{
					shift += spaceWidth;
				}
				else
				{
					count++;
					size += fragments[currentIndex].TextMetric.Descent;
				}
				currentIndex++;
			}
			// A trailing space is left out of the underlined range.
			if ((currentIndex - 1 >= 0) && (fragments[currentIndex - 1].FragmentType == FragmentType.WordsSplit))
				currentIndex--;
			if (count == 0)
				return 0;
			return ((size / count) / 2);
		}

		void BuildUnderline(IFormattedTextBuilder builder, int startIndex, int endIndex, double shift, double underlineY,
							double spaceWidth, double lineWidth, VectorRectangle rect)
		{
			for (int i = startIndex; i < endIndex; i++)
			{
				double curX = GetStartFragmentPosition(shift, lineWidth, rect);
				if (fragments[i].FragmentType == FragmentType.WordsSplit)
				{
					// A space's underline is extended by spaceWidth so that it stays continuous
					// across a widened gap.
					builder.OutLine(Fragments[i].Style.TextColor, 1, curX, curX + fragments[i].TextMetric.Width + spaceWidth, underlineY);
					shift += spaceWidth;
				}
				else
				{
					builder.OutLine(Fragments[i].Style.TextColor, 1, curX, curX + fragments[i].TextMetric.Width, underlineY);
				}
				shift += fragments[i].TextMetric.Width;
			}
		}
		void OutUnderline(IFormattedTextBuilder builder, int startIndex, int endIndex, double y, double spaceWidth, double lineWidth, VectorRectangle rect)
		{
			int spaceCount = 0;
			double shift = 0;
			int i = startIndex;

			// Calclate left indent of string
			if (startIndex == 0)
				shift = Style.FirstIndent;
			else
				shift = Style.LeftIndent;

			// Spaces are widened only under Justify, which matches OutText so the underlines line
			// up with the text.
			if (Style.Alignment != ParagraphAlignment.Justify)
				spaceWidth = 0;
			while (i < endIndex)
			{
				if (fragments[i].Style.Underline == FontStyleMode.On)
				{
					double curShift = shift;
					int curIndex = i;
					double res = CalculateUnderline(ref i, ref shift, spaceWidth, endIndex);
					BuildUnderline(builder, curIndex, i, curShift, y + res, spaceWidth, lineWidth, rect);
					if ((i < endIndex) && (fragments[i].FragmentType == FragmentType.WordsSplit))
					{
						shift += fragments[i].TextMetric.Width + spaceWidth;
						i++;
					}
				}
				else
				{

					shift += fragments[i].TextMetric.Width;
					if (fragments[i].FragmentType == FragmentType.WordsSplit)
						shift += spaceWidth;
					i++;
				}
			}

		}

		/// <summary>
		/// Returns how far the pen moves: the metric width, plus spaceWidth for a WordsSplit
		/// fragment when justified.
		/// </summary>
		private double OutText(IFormattedTextBuilder builder, Fragment fragment, TextMetric metric,
			double lineWidth, double passedWidth, VectorRectangle rect, double spaceWidth)
		{
			double width = metric.Width;

			if (Style.Alignment != ParagraphAlignment.Justify)
				spaceWidth = 0;

			if (fragment.FragmentType == FragmentType.WordsSplit)
			{
				width += spaceWidth;
			}

			builder.OutText(fragment.Text, fragment.Style, metric,
				GetStartFragmentPosition(passedWidth, lineWidth, rect));

			return width;
		}

		/// <summary>
		/// With rect Left 0 and Right 200, lineWidth 120 and offset 20, Center gives 60 and Right
		/// gives 100. Other alignments give rect.Left plus offset.
		/// </summary>
		private double GetStartFragmentPosition(double passedWidth, double lineWidth, VectorRectangle rect)
		{
			double curX = passedWidth + rect.Left;

			switch (Style.Alignment)
			{
				case ParagraphAlignment.Right:
					curX = rect.Right - lineWidth + passedWidth;
					break;
				case ParagraphAlignment.Center:
					curX = passedWidth + ((rect.Left + rect.Right) - lineWidth) / 2;
					break;
			}
			return curX;
		}

		private int GetSplitIndex(IFormattedTextBuilder builder, Fragment fragment, double passedWidth, double width)
		{
			int n = 1;
			bool term = true;
			int index = 0;
			TextMetric partMetric;
			bool condition;
			bool templateCondition;

			// A zero-width fragment is never split and returns 0. Otherwise the first guess takes
			// the fitting share of the characters minus 2, but at least 1. Example: 20 characters,
			// width 100 and 50 free give 8.
			if (fragment.TextMetric.Width != 0)
			{

				// Fast search
				index = (int)(fragment.Text.Length * (width - passedWidth) / fragment.TextMetric.Width) - 2;
				index = Math.Max(1, index);
				partMetric = builder.GetTextMetric(fragment.Text.Substring(0, index), fragment.Style);
				condition = (partMetric.Width + passedWidth > width);
				// If the guess is too wide, the loop steps down until a prefix fits. Otherwise it
				// steps up until a prefix overflows or the whole text is reached.
				if (condition)
				{
					n = -1;
					term = false;
				}

				condition = (condition && !term) || (!condition && term);
				templateCondition = ((index != fragment.Text.Length) && (index != 0));

				while (condition && templateCondition)
				{
					index = index + n;
					partMetric = builder.GetTextMetric(fragment.Text.Substring(0, index), fragment.Style);
					condition = (partMetric.Width + passedWidth > width);
					condition = (condition && !term) || (!condition && term);
					templateCondition = ((index != fragment.Text.Length) && (index != 0));
				}
				// Going up stops on the first prefix that overflows, so the result steps back one
				// to the last prefix that fit.
				if (term && !condition)
					index = index - n;
			}
			return index;
		}
	}
}
#pragma warning restore 1591
