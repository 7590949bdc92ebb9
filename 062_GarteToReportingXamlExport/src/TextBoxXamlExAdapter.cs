/*
 * Exports a TextBox as an extenders AlignmentPanel on the page canvas holding a TextBlockEx, both
 * in the extenders namespace chosen by the export type. The panel carries position, size, angle,
 * tooltip and hyperlink. The text block carries text, padding or margins, wrapping, trimming,
 * font, foreground fill, alignment, flow direction and clipping. The text passes through
 * FilterText, which escapes it for XAML and, unless the old line-break setting is on, drops lone
 * carriage returns. CompatibilitySettings is read on every export, so changing it affects later
 * exports.
 */
using System.Drawing;
using System.Windows;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;

namespace GarteTo.Reporting.Xaml.Export
{
	public class TextBoxXamlExAdapter : BoxXamlAdapter
	{
		protected override XmlElement ExportControl(XmlElement pageTag, ReportControl reportControl, IXamlContext context)
		{
			base.ExportControl(pageTag, reportControl, context);
			DOM.TextBox ctrl = reportControl as DOM.TextBox;

			// Pixel strings taken from Bounds, ready to be swapped for rotated text.
			string width = XamlBuilder.ConvertInternalUnitToPixel(reportControl.Bounds.Width);
			string height = XamlBuilder.ConvertInternalUnitToPixel(reportControl.Bounds.Height);

			double left = reportControl.Location.X;
			double top = reportControl.Location.Y;

			var alignmentPanelTag = XamlBuilder.CreateChildElement(pageTag, "extenders", "AlignmentPanel", XamlBuilder.GetExtendersNamespace(ExportFilter.ExportType));

			var tbExTag = XamlBuilder.CreateChildElement(alignmentPanelTag, "extenders", "TextBlockEx", XamlBuilder.GetExtendersNamespace(ExportFilter.ExportType));

			alignmentPanelTag.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(left));
			alignmentPanelTag.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(top));

			// Angles that are multiples of 180 keep the width and height; any other angle, not
			// only 90 and 270, swaps them, so 200 by 50 at 90 degrees gives Width 50 and Height
			// 200.
			if (ctrl.Angle % 180 == 0)
			{
				alignmentPanelTag.SetAttribute("Width", width);
				alignmentPanelTag.SetAttribute("Height", height);
			}
			else
			{
				alignmentPanelTag.SetAttribute("Width", height);
				alignmentPanelTag.SetAttribute("Height", width);
			}
			alignmentPanelTag.SetAttribute("Angle", ctrl.Angle.ToString());

			XamlBuilder.WriteHyperLink(alignmentPanelTag, ExportFilter, ctrl);

			// Padding with its top set to zero becomes the block's Margin; WriteMargins below
			// replaces that Margin whenever ctrl.Margins is non-empty.
			if (!CompatibilitySettings.UseOldPaddingMechnism)
			{
				var padding = ExportingUtils.GetPadding(ctrl);
				padding.Top = 0;
				tbExTag.SetAttribute("Margin", padding.ToString());
			}

			WriteTooltip(alignmentPanelTag, ctrl.ToolTip);
			WriteText(tbExTag, ctrl.Text);
			if (ctrl.RightToLeft)
			{
				tbExTag.SetAttribute("FlowDirection", "RightToLeft");
			}

			// The hyperlink is always written on the panel, and also on the text block when the
			// link is non-empty.
			if (!string.IsNullOrEmpty(ctrl.Hyperlink))
				XamlBuilder.WriteHyperLink(tbExTag, ExportFilter, ctrl);

			tbExTag.SetAttribute("TextWrapping", "Wrap");
			WriteTextAlignment(tbExTag, ctrl.TextAlign);
			WriteMargins(tbExTag, ctrl.Margins);
			WriteTextTrimming(tbExTag, ctrl.StringTrimming);

			XamlBuilder.WriteFont(tbExTag, ctrl.Font, context);
			// The text fill is written as the Foreground attribute, measured from the origin over
			// the control's full size.
			XamlBuilder.WriteFill(tbExTag, new GarteTo.Framework.Drawing.Vector(0, 0), ctrl.Size, ctrl.TextFill, "Foreground", 0, 0, context);
			WriteAlignment(tbExTag, ctrl.TextAlign);

			if (ctrl.ClipText)
			{
				WriteClipText(tbExTag);
			}
			return tbExTag;
		}

		private void WriteClipText(XmlElement textBlockTag)
		{
			textBlockTag.SetAttribute("ClipText", "true");
		}

		private void WriteTextAlignment(XmlElement textBlockTag, ContentAlignment alignment)
		{
			textBlockTag.SetAttribute("TextAlignment", GetHorizontalAlignment(alignment).ToString());
		}

		private void WriteAlignment(XmlElement textBlockTag, ContentAlignment alignment)
		{
			// The alignments are attached properties in the extenders namespace, so the panel can
			// position the block inside itself.
			textBlockTag.SetAttribute("AlignmentPanel.VAlignment", XamlBuilder.GetExtendersNamespace(ExportFilter.ExportType),
				GetVerticalAlignment(alignment).ToString());
			textBlockTag.SetAttribute("AlignmentPanel.HAlignment", XamlBuilder.GetExtendersNamespace(ExportFilter.ExportType),
				GetHorizontalAlignment(alignment).ToString());
		}

		/// <summary>
		/// Any value outside the nine listed combinations falls back to Center.
		/// </summary>
		private VerticalAlignment GetVerticalAlignment(ContentAlignment contentAlignment)
		{
			if (contentAlignment == ContentAlignment.TopCenter || contentAlignment == ContentAlignment.TopLeft ||
			    contentAlignment == ContentAlignment.TopRight)
				return VerticalAlignment.Top;

			if (contentAlignment == ContentAlignment.MiddleRight || contentAlignment == ContentAlignment.MiddleLeft ||
			    contentAlignment == ContentAlignment.MiddleCenter)
				return VerticalAlignment.Center;

			if (contentAlignment == ContentAlignment.BottomCenter || contentAlignment == ContentAlignment.BottomLeft ||
			    contentAlignment == ContentAlignment.BottomRight)
				return VerticalAlignment.Bottom;

			return VerticalAlignment.Center;
		}

		/// <summary>
		/// Any value outside the nine listed combinations falls back to Center.
		/// </summary>
		private HorizontalAlignment GetHorizontalAlignment(ContentAlignment contentAlignment)
		{
			if (contentAlignment == ContentAlignment.BottomLeft || contentAlignment == ContentAlignment.MiddleLeft ||
			    contentAlignment == ContentAlignment.TopLeft)
				return HorizontalAlignment.Left;

			if (contentAlignment == ContentAlignment.BottomCenter || contentAlignment == ContentAlignment.MiddleCenter ||
			    contentAlignment == ContentAlignment.TopCenter)
				return HorizontalAlignment.Center;

			if (contentAlignment == ContentAlignment.BottomRight || contentAlignment == ContentAlignment.MiddleRight ||
			    contentAlignment == ContentAlignment.TopRight)
				return HorizontalAlignment.Right;

			return HorizontalAlignment.Center;
		}

		private void WriteTooltip(XmlElement element, string toolTipText)
		{
			if (!string.IsNullOrEmpty(toolTipText))
				element.SetAttribute("ToolTipService.ToolTip", toolTipText);
		}

		private void WriteText(XmlElement textBlockTag, string text)
		{
			textBlockTag.SetAttribute("Text", FilterText(text));
		}

		/// <summary>
		/// Apart from the "{}" escape prefix, only a '\r' not followed by '\n' is removed: "a\rb"
		/// gives "{}ab", "a\r\nb" keeps its pair, and a trailing '\r' is dropped. With the old
		/// setting on, the text is returned untouched and unescaped.
		/// </summary>
		private string FilterText(string text)
		{
			if (CompatibilitySettings.UseOldLineBreakProcessing)
				return text;

			int segmentStart = 0;
			System.Text.StringBuilder builder = new System.Text.StringBuilder("{}");
			for (int i = 0; i < text.Length; ++i)
			{
				if (text[i] == '\r')
				{
					if ((i + 1 >= text.Length) || (text[i + 1] != '\n'))
					{
						builder.Append(text.Substring(segmentStart, i - segmentStart));
						segmentStart = i + 1;
					}
				}
			}
			// The tail after the last removed '\r' (or the whole text if none was removed) is
			// appended once the loop ends.
			builder.Append(text.Substring(segmentStart, text.Length - segmentStart));
			return builder.ToString();
		}

		private void WriteRun(XmlElement textBlockTag, string text)
		{
			// Null or empty text adds no Run.
			if (!string.IsNullOrEmpty(text))
			{
				XmlElement runTag = XamlBuilder.CreateChildElement(textBlockTag, "Run");
				runTag.SetAttribute("Text", text);
			}
		}

		private void WriteLineBreak(XmlElement textBlockTag)
		{
			XamlBuilder.CreateChildElement(textBlockTag, "LineBreak");
		}

		private void WriteMargins(XmlElement element, Margins margins)
		{
			// Empty margins write nothing and keep any Margin set earlier; otherwise the order is
			// left, top, right, bottom, as a XAML Thickness string expects.
			if (!margins.IsEmpty)
			{
				string left = XamlBuilder.ConvertInternalUnitToPixel(margins.Left);
				string top = XamlBuilder.ConvertInternalUnitToPixel(margins.Top);
				string right = XamlBuilder.ConvertInternalUnitToPixel(margins.Right);
				string bottom = XamlBuilder.ConvertInternalUnitToPixel(margins.Bottom);

				string margin = string.Format("{0} {1} {2} {3}", left, top, right, bottom);

				element.SetAttribute("Margin", margin);
			}
		}

		private void WriteTextTrimming(XmlElement element, StringTrimming stringTrimming)
		{
			// Any trimming value not listed below, including none, is written as "None", so the
			// attribute is always set.
			string textTrimming = "None";

			switch (stringTrimming)
			{
				case StringTrimming.Character:
					textTrimming = "Character";
					break;
				case StringTrimming.Word:
					textTrimming = "Word";
					break;
				case StringTrimming.EllipsisCharacter:
					textTrimming = "EllipsisCharacter";
					break;
				case StringTrimming.EllipsisWord:
					textTrimming = "EllipsisWord";
					break;
				case StringTrimming.EllipsisPath:
					textTrimming = "EllipsisPath";
					break;
			}

			element.SetAttribute("TextTrimming", textTrimming);
		}
	}
}
