/*
 * Draws formatted text onto a Graphics and measures it with font-family metrics. NewLine sets the
 * baseline y that OutText draws against. OutText centres each string around a shifted x.
 * EndParagraph moves y down one line height for a paragraph that produced no text or lines, so
 * empty paragraphs still take up space.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Text
{
	public class GDIPlusFormattedTextBuilder : IFormattedTextBuilder
	{
		private bool rightToLeft = false;

		public bool RightToLeft
		{
			get { return rightToLeft; }
			set { rightToLeft = value; }
		}

		TextMetric lastLineMetric = TextMetric.EmptyTextMetric;

		public GDIPlusFormattedTextBuilder(System.Drawing.Graphics g)
		{
			// This changes the rendering hint on the caller's Graphics for any later drawing as
			// well.
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.g = g;
		}

		#region IFormattedTextBuilder Members
		
		private Graphics g;
		private double y;
		private bool isTextExist;

		public void OutText(string text, TextStyle style, TextMetric metric, double shift)
		{
			using (StringFormat format = new StringFormat())
			{
				OutText(text, style, metric, shift, format);
			}
		}

		private bool isLineEmpty = true;

		public void OutText(string text, TextStyle style, TextMetric metric, double shift, System.Drawing.StringFormat format)
		{
			if (rightToLeft)
				format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

			double outX;
			// DrawString takes the top edge, so the ascent is subtracted from the baseline.
			double outY = y - metric.Ascent;

			outX = shift;

			// Example with shift 100 and width 40: Near gives x 120, so the centred text spans 100
			// to 140; Far gives x 80, spanning 60 to 100. The caller's StringFormat keeps the
			// Center alignment afterwards.
			switch (format.Alignment)
			{
				case StringAlignment.Far:
					outX -= metric.Width / 2;
					break;
				case StringAlignment.Near:
					outX += metric.Width / 2;
					break;
			}
			format.Alignment = StringAlignment.Center;
			// Whitespace at the start of a line is not drawn; once something has been drawn on the
			// line, whitespace is drawn too.
			if (isLineEmpty && text.Trim().Length == 0)
				isLineEmpty = true;
			else
			{
				using (Font font = style.Font.GetFont())
					using (SolidBrush brush = new SolidBrush(style.TextColor))
					{
						g.DrawString(text, font, brush, (float)outX, (float)outY, format);

						isLineEmpty = false;
					}
			}
			isTextExist = true;
		}

		public void OutLine(System.Drawing.Color color, double width, double startX, double endX, double y)
		{
			using (Pen pen = new Pen(color, (float)width))
				g.DrawLine(pen, (float)startX, (float)y, (float)endX, (float)y);
		}

		public void NewParagraph(ParagraphStyle style)
		{ }

		public void NewLine(Vector startPoint, TextMetric lineMetric)
		{
			y = startPoint.Y;
			isTextExist = true;
			lastLineMetric = lineMetric;
			isLineEmpty = true;
		}

		public TextMetric GetTextMetric(string text, TextStyle style)
		{
			return CalculateMetrics(text, style);
		}
		
		private TextMetric CalculateMetrics(string text, TextStyle style)
		{
			// A large layout rectangle together with NoWrap and NoClip keeps the measurement from
			// being wrapped or clipped.
			RectangleF layoutRect = new RectangleF(0, 0, 100000, 100000);
			using (StringFormat format = new StringFormat())
			{
				format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
				format.Trimming = StringTrimming.None;
				using (Font font = style.Font.GetFont())
				{
					// Converts the point size into internal units by the ratio of the two unit
					// factors. The ascent and line spacing are then scaled from design units by
					// the em height; e.g. em height 2000, cell ascent 1800 and size 10 give a
					// height of 9.
					double fontSizeInInternalUnits = font.SizeInPoints * Unit.Point.K / Unit.InternalUnit.K;
					float emHeigth = font.FontFamily.GetEmHeight(font.Style);
					double height =
						fontSizeInInternalUnits * font.FontFamily.GetCellAscent(font.Style) / emHeigth;
					double lineSpacing = fontSizeInInternalUnits * font.FontFamily.GetLineSpacing(font.Style) / emHeigth;

					double width = 0.0;
					// Empty text, or a measurement that throws, leaves the width at 0; the
					// exception is only logged.
					try
					{
						if (!String.IsNullOrEmpty(text))
						{
							CharacterRange[] characterRanges = 
								{
									new CharacterRange(0, text.Length)
								};
							format.SetMeasurableCharacterRanges(characterRanges);
							Region[] regions = g.MeasureCharacterRanges(text, font, layoutRect, format);
							width += regions[0].GetBounds(g).Width;
							regions[0].Dispose();
						}
					}
					catch (Exception ex)
					{
						Logging.Logger.WriteDebug("Cannot set decimal places " + ex);
					}
					return new TextMetric(width, lineSpacing, height);
				}
			}
		}
		
		public void StartParagraph()
		{
			isTextExist = false;
		}

		/// <summary>
		/// isTextExist is set by OutText or NewLine. Before any line has a calculated metric, an
		/// empty paragraph moves nothing.
		/// </summary>
		public void EndParagraph()
		{
			if (!isTextExist && lastLineMetric.IsCalculated)
				NewLine(new GarteTo.Framework.Drawing.Vector(0, y + lastLineMetric.Height), lastLineMetric);
			isTextExist = false;
		}

		public void StartBuild()
		{ }

		public void EndBuild()
		{ }

		#endregion
	}
}
