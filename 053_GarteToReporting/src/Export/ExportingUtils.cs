/*
 * Works out the inner spacing of an exported text box from where GDI+ places its text. GetPadding
 * measures the text twice on a throwaway 300 dpi graphics that uses the document's rendering
 * settings: once aligned top-left for the left and top sides, and once bottom-right for the right
 * and bottom sides. Font-family metrics decide how the vertical sides are found. The result is
 * rotated by Angle, the margins are added, and it is converted to points.
 */
using static System.Convert;
using static System.Math;
using System.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Export
{
	public static class ExportingUtils
	{
		public static ElementPadding GetPadding(TextBox textBox)
		{
			// Empty or null text returns all-zero padding at once, so the text box margins are not
			// added in that case.
			if (string.IsNullOrEmpty(textBox.Text))
				return new ElementPadding();

			var padding = new ElementPadding();
			using (var newBitmap = new Bitmap(1, 1))
			{
				newBitmap.SetResolution(300, 300);
				using (Graphics newGraphics = Graphics.FromImage(newBitmap))
				{
					newGraphics.CompositingQuality = textBox.Document.GraphicsSettings.CompositingQuality;
					newGraphics.InterpolationMode = textBox.Document.GraphicsSettings.InterpolationMode;
					newGraphics.SmoothingMode = textBox.Document.GraphicsSettings.SmoothingMode;
					newGraphics.TextRenderingHint = textBox.Document.GraphicsSettings.TextRenderingHint;
					string text = textBox.Text;
					Font font = textBox.Font.GetFont();
					int emHeight = font.FontFamily.GetEmHeight(font.Style);
					int fullLineHeight = font.FontFamily.GetLineSpacing(font.Style);
					int lineDistanceFromTop = font.FontFamily.GetCellAscent(font.Style);
					int lineDistanceToBottom = font.FontFamily.GetCellDescent(font.Style);
					// Family metrics are in design units, so each is scaled by the font size (read
					// as pixels, in internal units) over the em height; e.g. spacing 2400, em 2000
					// and size 10 give a lineHeight of 12.
					float pixelSize = (float)Unit.Convert(font.Size, Unit.Pixel, Unit.InternalUnit);
					float lineHeight = fullLineHeight * pixelSize / emHeight;
					float lineAscent = lineDistanceFromTop * pixelSize / emHeight;
					float lineDescent = lineDistanceToBottom * pixelSize / emHeight;

					StringFormat stringFormat = GetStringFormat(textBox);

					var textRect = new RectangleF(PointF.Empty, textBox.ContentRectangle.Size);

					// A single range over the whole text makes regions[0] the bounds of all of it.
					CharacterRange[] characterRanges = new CharacterRange[] { new CharacterRange(0, text.Length) };
					stringFormat.SetMeasurableCharacterRanges(characterRanges);

					SetStringFormatTextAlign(stringFormat, ContentAlignment.TopLeft);
					Region[] regions = newGraphics.MeasureCharacterRanges(text, font, new RectangleF(PointF.Empty, textRect.Size), stringFormat);
					var bounds = regions[0].GetBounds(newGraphics);
					padding.Left = RoundValue(bounds.Left);
					// When the leading (line height minus ascent and descent) is larger than the
					// descent, the measured bounds are used: top 0, and bottom from the
					// bottom-right pass. Otherwise top is the descent and bottom is line height
					// minus ascent; e.g. height 12, ascent 9 and descent 2 give leading 1, so top
					// 2 and bottom 3.
					if ((lineHeight - (lineAscent + lineDescent)) > lineDescent)
						padding.Top = 0;
					else
						padding.Top = RoundValue(lineDescent);

					SetStringFormatTextAlign(stringFormat, ContentAlignment.BottomRight);
					regions = newGraphics.MeasureCharacterRanges(text, font, new RectangleF(PointF.Empty, textRect.Size), stringFormat);
					bounds = regions[0].GetBounds(newGraphics);
					// Bottom-right alignment pushes the text against the far edges, so the width
					// left over on the right is the right padding.
					padding.Right = RoundValue(textRect.Width - bounds.Right);
					if ((lineHeight - (lineAscent + lineDescent)) > lineDescent)
						padding.Bottom = RoundValue(textRect.Height - bounds.Bottom);
					else
						padding.Bottom = RoundValue(lineHeight - lineAscent);

					padding = RotatePadding(padding, textBox.Angle);

					SetStringFormatTextAlign(stringFormat, textBox.TextAlign);
					// Margins are added after rotation, so they stay on the sides they were set
					// for.
					padding.Left += RoundValue(textBox.Margins.Left);
					padding.Right += RoundValue(textBox.Margins.Right);
					padding.Top += RoundValue(textBox.Margins.Top);
					padding.Bottom += RoundValue(textBox.Margins.Bottom);
				}
			}

			return padding.ConvertToPoints();
		}

		/// <summary>
		/// Turns the four sides in place for quarter turns and returns the same instance; e.g. at
		/// 90, Left 1, Top 2, Right 3 and Bottom 4 become Left 4, Top 1, Right 2 and Bottom 3.
		/// Other angles leave the padding unchanged.
		/// </summary>
		private static ElementPadding RotatePadding(ElementPadding padding, int angle)
		{
			if (angle == 90)
			{
				int temp = padding.Left;
				padding.Left = padding.Bottom;
				padding.Bottom = padding.Right;
				padding.Right = padding.Top;
				padding.Top = temp;
			}
			else if (angle == 180)
			{
				int temp = padding.Left;
				padding.Left = padding.Right;
				padding.Right = temp;
				temp = padding.Top;
				padding.Top = padding.Bottom;
				padding.Bottom = temp;
			}
			else if (angle == 270)
			{
				int temp = padding.Left;
				padding.Left = padding.Top;
				padding.Top = padding.Right;
				padding.Right = padding.Bottom;
				padding.Bottom = temp;
			}

			return padding;
		}

		private static StringFormat GetStringFormat(TextBox textBox)
		{
			var stringFormat = new StringFormat();
			stringFormat.Trimming = textBox.StringTrimming;
			if (!textBox.ClipText)
				stringFormat.FormatFlags |= StringFormatFlags.LineLimit;
			if (textBox.RightToLeft)
				stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

			SetStringFormatTextAlign(stringFormat, textBox.TextAlign);

			return stringFormat;
		}

		private static void SetStringFormatTextAlign(StringFormat stringFormat, ContentAlignment textAlign)
		{
			// Alignment sets the horizontal position and LineAlignment the vertical one. A value
			// outside the nine cases leaves the format as it was.
			switch (textAlign)
			{
				case ContentAlignment.BottomCenter:
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomLeft:
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					stringFormat.Alignment = StringAlignment.Far;
					stringFormat.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.MiddleCenter:
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleLeft:
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
					stringFormat.Alignment = StringAlignment.Far;
					stringFormat.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.TopCenter:
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopLeft:
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					stringFormat.Alignment = StringAlignment.Far;
					stringFormat.LineAlignment = StringAlignment.Near;
					break;
			}
		}

		private static int RoundValue(double value)
		{
			// Rounds up before converting to int; e.g. 2.1 becomes 3 and -0.5 becomes 0.
			return ToInt32(Ceiling(value));
		}
	}
}
