/*
 * Exports a RichText control by converting its RTF to XAML through WPF's FlowDocument and
 * TextRange. The resulting XAML is read node by node to rebuild a reduced tree under a StackPanel
 * on the page canvas. Paragraphs become wrapping TextBlocks, Run, Span and Underline become nested
 * elements of the same name, and text nodes become Text attributes on the current element. A
 * parent stack tracks nesting: opening a Run, Span or Underline pushes the current element, and
 * closing a Run or Span pops it back. Only a fixed list of formatting attributes is copied over.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Xaml.Export
{
	public class RichTextXamlAdapter : BoxXamlAdapter
	{
		protected override XmlElement ExportControl(XmlElement pageTag, ReportControl reportControl, IXamlContext context)
		{
			base.ExportControl(pageTag, reportControl, context);

			var rtfBox = (RichText)reportControl;
			// получаем Xaml-поток из rtf-текста
			var xamlStream = GetXamlStream(rtfBox.Rtf);

			var xamlReader = XmlReader.Create(xamlStream);

			var textTag = XamlBuilder.CreateChildElement(pageTag, "StackPanel");
			textTag.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(reportControl.Location.X));
			textTag.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(reportControl.Location.Y));
			textTag.SetAttribute("Width", XamlBuilder.ConvertInternalUnitToPixel(reportControl.Size.Width));
			textTag.SetAttribute("Height", XamlBuilder.ConvertInternalUnitToPixel(reportControl.Size.Height));

			// As in the other text adapters, the panel is laid out unrotated and turned by Rotate,
			// so a 200 by 50 pixel box at 90 degrees gets Width 50 and Height 200.
			double width = Unit.Convert(reportControl.Size.Width, Unit.InternalUnit, Unit.Pixel);
			double height = Unit.Convert(reportControl.Size.Height, Unit.InternalUnit, Unit.Pixel);

			if (rtfBox.Angle == 90 || rtfBox.Angle == 270)
			{
				textTag.SetAttribute("Width", XamlBuilder.ToFormattedString(height));
				textTag.SetAttribute("Height", XamlBuilder.ToFormattedString(width));
			}
			else
			{
				textTag.SetAttribute("Width", XamlBuilder.ToFormattedString(width));
				textTag.SetAttribute("Height", XamlBuilder.ToFormattedString(height));
			}

			Rotate(textTag, rtfBox);

			if (!string.IsNullOrEmpty(reportControl.ToolTip))
				textTag.SetAttribute("ToolTipService.ToolTip", reportControl.ToolTip);

			XamlBuilder.WriteHyperLink(textTag, ExportFilter, rtfBox);

			// textBlockTag is the element that new children attach to; it starts at the
			// StackPanel, which also sits at the bottom of the stack.
			var parents = new Stack<XmlElement>();
			XmlElement textBlockTag = textTag;
			parents.Push(textBlockTag);
			while (xamlReader.Read())
			{
				// выходим из конца элемента
				if (xamlReader.NodeType == XmlNodeType.EndElement)
				{
					// A closing Paragraph jumps back to the StackPanel without touching the stack,
					// because opening a Paragraph pushes nothing.
					if (xamlReader.LocalName == "Paragraph")
					{
						textBlockTag = textTag;
					}

					if (xamlReader.LocalName == "Span" || xamlReader.LocalName == "Run")
						textBlockTag = parents.Pop();
				}
				else
				{
					switch (xamlReader.LocalName)
					{
						case "Paragraph":
							textBlockTag = XamlBuilder.CreateChildElement(textBlockTag, "TextBlock");
							textBlockTag.SetAttribute("TextWrapping", "Wrap");

							// Paragraph attributes are copied only when present and non-empty.
							WriteAttributeStringChecked(textBlockTag, "FontFamily", xamlReader.GetAttribute("FontFamily"));
							WriteAttributeStringChecked(textBlockTag, "Margin", xamlReader.GetAttribute("Margin"));
							WriteAttributeStringChecked(textBlockTag, "TextAlignment", xamlReader.GetAttribute("TextAlignment"));
							WriteAttributeStringChecked(textBlockTag, "FontSize", xamlReader.GetAttribute("FontSize"));
							WriteAttributeStringChecked(textBlockTag, "FontStyle", xamlReader.GetAttribute("FontStyle"));
							WriteAttributeStringChecked(textBlockTag, "FontWeight", xamlReader.GetAttribute("FontWeight"));
							break;

						case "Run":
							var runTag = XamlBuilder.CreateChildElement(textBlockTag, "Run");

							// Only an underline decoration is carried over; other TextDecorations
							// values are dropped.
							if (xamlReader.GetAttribute("TextDecorations") == "Underline")
								WriteAttributeStringChecked(runTag, "TextDecorations", "Underline");

							WriteAttributeStringChecked(runTag, "Foreground", xamlReader.GetAttribute("Foreground"));
							WriteAttributeStringChecked(runTag, "FontWeight", xamlReader.GetAttribute("FontWeight"));
							WriteAttributeStringChecked(runTag, "FontStyle", xamlReader.GetAttribute("FontStyle"));
							parents.Push(textBlockTag);
							textBlockTag = runTag;
							break;

						case "Span":
							XmlElement spanTag = XamlBuilder.CreateChildElement(textBlockTag, "Span");
							if (xamlReader.GetAttribute("TextDecorations") == "Underline")
								WriteAttributeStringChecked(spanTag, "TextDecorations", "Underline");

							WriteAttributeStringChecked(spanTag, "Foreground", xamlReader.GetAttribute("Foreground"));
							WriteAttributeStringChecked(spanTag, "FontWeight", xamlReader.GetAttribute("FontWeight"));
							WriteAttributeStringChecked(spanTag, "FontStyle", xamlReader.GetAttribute("FontStyle"));
							parents.Push(textBlockTag);
							textBlockTag = spanTag;
							break;

						// Text nodes have an empty LocalName, so they land here and set Text on
						// the current Run, Span or TextBlock; a later text node in the same
						// element overwrites the earlier one.
						case "":
							WriteAttributeStringChecked(textBlockTag, "Text", xamlReader.Value);
							break;

						case "LineBreak":
							XamlBuilder.CreateChildElement(textBlockTag, "LineBreak");
							break;

						case "Underline":
							XmlElement underlineTag = XamlBuilder.CreateChildElement(textBlockTag, "Underline");
							parents.Push(textBlockTag);
							textBlockTag = underlineTag;
							break;
					}
				}
			}
			// The stream returned by GetXamlStream belongs to this method and is closed once
			// reading ends.
			xamlStream.Close();
			return textTag;
		}

		// пишет атрибут в xml, если у него не пустое значение
		private void WriteAttributeStringChecked(XmlElement pageTag, string attributeName, string attributeValue)
		{
			// Absent or empty source attributes are skipped, so no empty attributes appear in the
			// output.
			if(!string.IsNullOrEmpty(attributeValue))
				pageTag.SetAttribute(attributeName, attributeValue);
		}

		// получает xaml-поток
		private MemoryStream GetXamlStream(string rtfText)
		{
			// The range spans the whole empty document, so Load fills it with the RTF content and
			// Save writes that content back out as XAML.
			var doc = new FlowDocument();
			TextRange range = new TextRange(doc.ContentStart, doc.ContentEnd);
			var stream = new MemoryStream();
			var xamlStream = new MemoryStream();

			// Disposing the writer at the end of the using block also closes the RTF stream.
			// xamlStream is separate, rewound to 0 and returned open for the caller to read and
			// close.
			using (var writer = new StreamWriter(stream))
			{
				writer.Write(rtfText);
				writer.Flush();
				stream.Position = 0;

				range.Load(stream, DataFormats.Rtf);
				range.Save(xamlStream, DataFormats.Xaml);
				xamlStream.Position = 0;
			}

			return xamlStream;
		}
	}
}
