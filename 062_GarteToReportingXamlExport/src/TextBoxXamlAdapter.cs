/*
 * Turns a report text box into XAML TextBlock elements, one per visual line, by letting GDI+ lay
 * out the text and reading back each character's box. ExportControl asks GetRectangleRange for one
 * rectangle per character that is not CR or LF. Those rectangles come from measuring the whole
 * text on a cached Graphics, using a StringFormat built from the box's alignment, direction and
 * trimming. ExportControl groups characters whose rectangles share a Y into lines, takes trailing
 * whitespace width off with TrimEnd, and hands each line to WriteText, which positions, styles and
 * rotates the TextBlock. Runs of characters whose rectangles come back empty are replaced by an
 * ellipsis or a space.
 */
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using System.Text;
using Graphics = System.Drawing.Graphics;

namespace GarteTo.Reporting.Xaml.Export
{
	/// <summary>
	/// Provide capabilities to export a TextBox control.
	/// </summary>
	public class TextBoxXamlAdapter : BoxXamlAdapter
	{
		private const string ellipsis = "…";
		/// <summary>
		/// Created on the first measurement by GetTempGraphics and kept for the adapter's lifetime,
		/// so every later measurement reuses the same Graphics.
		/// </summary>
		private Bitmap tempBmp;
		private Graphics tempGraphics;

		/// <summary>
		/// The horizontal part of TextAlign goes to Alignment (Left Near, Center Center, Right Far)
		/// and the vertical part to LineAlignment (Top Near, Middle Center, Bottom Far); any other
		/// value keeps the StringFormat defaults.
		/// </summary>
		private StringFormat GetStringFormat(TextBox t)
		{
			StringFormat stringFormat = new StringFormat();
			// LineLimit lays out only whole lines that fit the layout box, so characters on a
			// partly visible line get no position.
			stringFormat.FormatFlags |= StringFormatFlags.LineLimit;
			if (t.RightToLeft)
				stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			stringFormat.Trimming = t.StringTrimming;
			switch (t.TextAlign)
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
				default:
					break;
			}
			return stringFormat;
		}

		/// <summary>
		/// Returns one rectangle per character of the text that is not CR or LF, in text order, so
		/// index i matches character i of the text with newlines removed, which ExportControl
		/// relies on; rectangles are relative to the content area's top-left.
		/// </summary>
		private VectorRectangle[] GetRectangleRange(TextBox t)
		{
			Graphics graphics = GetTempGraphics();
			StringFormat stringFormat = GetStringFormat(t);
			PointF pointF = new PointF(0, 0);
			if (t.Page != null)
			{
				Vector loc = t.Location;
				// Y is mirrored against the page height: page height 1000, Y 100 and height 50
				// give 850.
				pointF = new PointF((float)loc.X, (float)(t.Page.Size.Height - t.Location.Y - t.Size.Height));
			}
			VectorRectangle clipBounds = new VectorRectangle(new Vector(pointF.X + t.ContentRectangle.Location.X, pointF.Y + t.Size.Height - t.ContentRectangle.Location.Y - t.ContentRectangle.Size.Y), t.ContentRectangle.Size);
			// Measurement runs in a box at the origin with the content area's size, which is why
			// the results are relative to the content area.
			VectorRectangle measureBounds = new VectorRectangle(new Vector(0, 0), clipBounds.Size);
			switch (t.Angle)
			{
				case 90:
				// For a quarter turn the layout box swaps width and height, so a 400 × 50 content
				// area lays text out in 50 × 400.
				case 270: measureBounds = new VectorRectangle(measureBounds.Top, measureBounds.Left, measureBounds.Height, measureBounds.Width);
					break;
			}
			string restText = t.Text;
			int offset = 0;
			var charBounds = new System.Collections.ArrayList();
			var charRegion = new System.Collections.ArrayList();
			while (restText.Length > 0)
			{
				string str;
				// Ranges are set 32 at a time because GDI+ accepts at most 32 measurable ranges
				// per call; a 40-character text gives chunks 0–31 and 32–39.
				if (restText.Length > 32)
				{
					// WORKAROUND: 32 - because measure functions does not calculate overflow characters
					str = restText.Substring(0, 32);
					restText = restText.Substring(32);
				}
				else
				{
					str = restText;
					restText = string.Empty;
				}
				int len = str.Replace("\r", "").Replace("\n", "").Length;
				if (len > 0)
				{
					var ranges = new System.Drawing.CharacterRange[len];
					int lenthWithoutWrapChars = 0;
					for (int i = 0; i < str.Length; i++)
						if (str[i] != '\n' && str[i] != '\r')
						{
							// Ranges index the full text through offset because every call lays
							// out all of t.Text, which keeps line wrapping identical across
							// chunks.
							ranges[lenthWithoutWrapChars++] = new System.Drawing.CharacterRange(i + offset, 1);
							charRegion.Add(ranges[lenthWithoutWrapChars - 1]);
						}
					stringFormat.SetMeasurableCharacterRanges(ranges);
					var font = t.Font.GetFont();
					try
					{
						// One region comes back per range, in range order, and is appended after
						// the regions of earlier chunks.
						System.Drawing.Region[] regions = graphics.MeasureCharacterRanges(t.Text, font, measureBounds, stringFormat);
						charBounds.AddRange(regions);
					}
					finally
					{
						if (font != null) font.Dispose();
					}
					offset += 32;
				}
			}
			var gdiCharBounds = new VectorRectangle[charBounds.Count];
			for (int i = 0; i < charBounds.Count; i++)
				gdiCharBounds[i] = ((System.Drawing.Region)charBounds[i]).GetBounds(graphics);
			return gdiCharBounds;
		}


		/// <summary>
		/// The Document page unit makes one unit 1/300 inch, so measurements come back in that
		/// unit; the small bitmap only gives GDI+ a device to measure against.
		/// </summary>
		private Graphics GetTempGraphics()
		{
			if (tempGraphics == null)
			{
				tempBmp = new Bitmap(100, 100);
				tempBmp.SetResolution(300, 300);
				tempGraphics = Graphics.FromImage(tempBmp);
				tempGraphics.PageUnit = GraphicsUnit.Document;
				tempGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			}
			return tempGraphics;
		}

		/// <summary>
		/// Writes one TextBlock for a line and returns it, or returns null without writing when the
		/// text or bounds are empty; bounds is relative to the text box.
		/// </summary>
		private System.Xml.XmlElement WriteText(System.Xml.XmlElement pageTag, XamlExportFilter exportFilter, string text, VectorRectangle bounds, TextBox textBox, IXamlContext xamlContext)
		{
			if (string.IsNullOrEmpty(text) || bounds.IsEmpty)
				return null;

			double x = textBox.Location.X + bounds.Location.X;
			double y = textBox.Location.Y + bounds.Location.Y;
			// The anchor is the corner the rotated text starts from, because Rotate at the end
			// turns the TextBlock about its own top-left. A box at (100, 200) sized 400 × 50 with
			// bounds at (10, 5) gives, at 90 degrees, x = 100 + 400 − 5 = 495 and y = 200 + 10 =
			// 210; angles other than 90, 180 and 270 keep the unrotated position.
			switch (textBox.Angle)
			{
				case 90:
					x = textBox.Location.X + textBox.Size.Width - bounds.Location.Y;
					y = textBox.Location.Y + bounds.Location.X;
					break;

				case 180:
					x = textBox.Location.X + textBox.Size.Width - bounds.Location.X;
					y = textBox.Location.Y + textBox.Size.Height - bounds.Location.Y;
					break;

				case 270:
					x = textBox.Location.X + bounds.Location.Y;
					y = textBox.Location.Y + textBox.Size.Height - bounds.Location.X;
					break;
			}

			string width = XamlBuilder.ConvertInternalUnitToPixel(bounds.Width);
			string height = XamlBuilder.ConvertInternalUnitToPixel(bounds.Height);

			System.Xml.XmlElement textElement = XamlBuilder.CreateChildElement(pageTag, "TextBlock");
			// Hyperlink markup is written only for boxes that have no Fill.
			if (textBox.Fill == null)
			{
				XamlBuilder.WriteHyperLink(textElement, exportFilter, textBox);
			}

			if (!string.IsNullOrEmpty(textBox.ToolTip))
				textElement.SetAttribute("ToolTipService.ToolTip", textBox.ToolTip);

			if (!string.IsNullOrEmpty(textBox.Hyperlink))
				textElement.SetAttribute("Tag", textBox.Hyperlink);

			textElement.SetAttribute("Text", this.FilterText(text));
			textElement.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(x));
			textElement.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(y));
			textElement.SetAttribute("Width", width);
			textElement.SetAttribute("Height", height);

			XamlBuilder.WriteFont(textElement, textBox.Font, xamlContext);

			// WORKAROUND: необходимо для правильного наложения брашей при Layout режиме
			double top = Unit.Convert(bounds.Y, Unit.InternalUnit, Unit.Pixel);
			double left = Unit.Convert(bounds.X, Unit.InternalUnit, Unit.Pixel);
			XamlBuilder.WriteFill(textElement, textBox.Location, textBox.Size, textBox.TextFill,
			                      "Foreground",
			                      left,
			                      top,
			                      xamlContext);

			XamlBuilder.Rotate(textElement, textBox.Angle, 0, 0);
			return textElement;
		}

		/// <summary>
		/// A leading {} is the XAML escape that stops a value beginning with a brace from being
		/// read as a markup extension.
		/// </summary>
		private string FilterText(string text)
		{
			return "{}" + text;
		}

		/// <summary>
		/// Narrows bounds by the width of trailing whitespace in sb. end is one past the line's
		/// last character, so the k-th trailing space is charBounds[end − k]; those rectangles are
		/// unioned and the union's width subtracted. A line "ab  " ending before index 10 unions
		/// rectangles 9 and 8, and two 12-unit spaces take 24 off the width.
		/// </summary>
		private VectorRectangle TrimEnd(VectorRectangle bounds, StringBuilder sb, VectorRectangle[] charBounds, int end)
		{
			int countTrim = 0;
			var spaceRect = VectorRectangle.Empty;
			for (int i = 0; i < sb.Length; i++)
			{
				if (!char.IsWhiteSpace(sb[sb.Length - countTrim - 1])) break;
				countTrim++;
				if (spaceRect.IsEmpty)
					spaceRect = charBounds[end - countTrim];
				else
					spaceRect |= charBounds[end - countTrim];
			}
			return new VectorRectangle(bounds.X, bounds.Y, bounds.Width - spaceRect.Width, bounds.Height);
		}

		/// <summary>
		/// Exports TextBox.
		/// </summary>
		/// <param name="pageTag">Parent tag.</param>
		/// <param name="reportControl">TextBox.</param>
		protected override System.Xml.XmlElement ExportControl(System.Xml.XmlElement pageTag, ReportControl reportControl, IXamlContext context)
		{
			base.ExportControl(pageTag, reportControl, context);

			TextBox textBox = (TextBox)reportControl;
			System.Xml.XmlElement xmlElement = null;

			if (!string.IsNullOrEmpty(textBox.Text))
			{
				// Newlines are dropped so character i here lines up with rectangle i from
				// GetRectangleRange.
				string text = textBox.Text.Replace("\r", "").Replace("\n", "");
				VectorRectangle[] charsBounds = GetRectangleRange(textBox);
				if (charsBounds.Length > 0)
				{
					StringBuilder sb = new StringBuilder(text[0].ToString());
					VectorRectangle lineBounds = charsBounds[0];
					VectorRectangle charBounds = charsBounds[0];
					VectorRectangle lastNotEmptyCharacterBounds = default(VectorRectangle);
					bool hasStrip = false;
					// Characters join the current line while their rectangle has the line's Y;
					// when Y changes, the gathered line is trimmed, moved by the content
					// rectangle's location into box coordinates and written. Only the last written
					// element is returned.
					for (int i = 1; i < charsBounds.Length; i++)
					{
						// lastNotEmptyCharacterBounds keeps the last visible rectangle seen before
						// an empty one.
						if (!charsBounds[i].IsEmpty)
							charBounds = charsBounds[i];
						else
							lastNotEmptyCharacterBounds = charBounds;
						if (lineBounds.Y != charsBounds[i].Y)
						{
							lineBounds = TrimEnd(lineBounds, sb, charsBounds, i);
							lineBounds.Location = lineBounds.Location + textBox.ContentRectangle.Location;
							xmlElement = WriteText(pageTag, ExportFilter, sb.ToString(), lineBounds, textBox, context);
							// After a run of empty rectangles, if the last visible character
							// shares the new rectangle's Y, the next line starts with the ellipsis
							// for the ellipsis trimming modes or a space for the others, instead
							// of the character.
							if (hasStrip &&
								 lastNotEmptyCharacterBounds.Y == charsBounds[i].Y
								)
							{
								if (textBox.StringTrimming == StringTrimming.EllipsisCharacter
									|| textBox.StringTrimming == StringTrimming.EllipsisPath
									|| textBox.StringTrimming == StringTrimming.EllipsisWord
									)
									sb = new StringBuilder(ellipsis);
								else
									sb = new StringBuilder(" ");
							}
							else
							{
								sb = new StringBuilder(text[i].ToString());
							}
							hasStrip = false;
							lineBounds = charsBounds[i];
						}
						else
						{
							if (charsBounds[i].IsEmpty) hasStrip = true;
							// The line grows only with rectangles lying further right than its
							// current left edge.
							if (lineBounds.Left < charsBounds[i].Left)
								lineBounds |= charsBounds[i];
							sb.Append(text[i].ToString());
						}
					}
					// A run of empty rectangles still open at the end replaces the whole last line
					// with the ellipsis or a space, placed at the last visible character's
					// rectangle.
					if (hasStrip)
					{
						if (textBox.StringTrimming == StringTrimming.EllipsisCharacter
									|| textBox.StringTrimming == StringTrimming.EllipsisPath
									|| textBox.StringTrimming == StringTrimming.EllipsisWord
							)
							sb = new StringBuilder(ellipsis);
						else
							sb = new StringBuilder(" ");
						lineBounds = charBounds;
					}
					if (sb.Length > 0)
					{
						lineBounds = TrimEnd(lineBounds, sb, charsBounds, charsBounds.Length);
						// Like the lines written inside the loop, the final line is moved by the
						// content rectangle's location.
						lineBounds.Location = lineBounds.Location + textBox.ContentRectangle.Location;
						xmlElement = WriteText(pageTag, ExportFilter, sb.ToString(), lineBounds, textBox, context);
					}
				}
			}

			return xmlElement;
		}
	}
}
