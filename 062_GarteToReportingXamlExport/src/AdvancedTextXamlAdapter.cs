/*
 * Exports an AdvancedText control as a XAML Grid on the page canvas. The Grid holds a StackPanel,
 * and the StackPanel's TextBlocks come from replaying the control's formatted text through the
 * nested XamlFormatter. ExportControl sizes and rotates the grid, reorders the margins to suit the
 * angle and sets the vertical alignment, then passes the StackPanel to the formatter through
 * Build. The formatter gets its callbacks in a fixed order: NewParagraph opens a TextBlock and
 * resets per-paragraph state, OutText gathers text and emits a Run whenever the style changes,
 * NewLine inserts breaks between lines, and EndParagraph flushes what is left.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml;
using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Text;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;

namespace GarteTo.Reporting.Xaml.Export
{
	public class AdvancedTextXamlAdapter : BoxXamlAdapter
	{
		protected override XmlElement ExportControl(XmlElement pageTag, ReportControl reportControl, IXamlContext context)
		{
			// The base export runs first, so anything it adds to pageTag comes before the grid;
			// its return value is not used.
			base.ExportControl(pageTag, reportControl, context);

			var textBox = (AdvancedText)reportControl;
			var formattedText = textBox.GetFormattedText();

			var gridTag = XamlBuilder.CreateChildElement(pageTag, "Grid");
			if (!string.IsNullOrEmpty(textBox.ToolTip))
				gridTag.SetAttribute("ToolTipService.ToolTip", textBox.ToolTip);

			XamlBuilder.WriteHyperLink(gridTag, ExportFilter, textBox);

			gridTag.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(textBox.Location.X));
			gridTag.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(textBox.Location.Y));

			// Sizes are kept as pixel doubles so they can be swapped below for quarter turns.
			double width = Unit.Convert(textBox.Size.Width, Unit.InternalUnit, Unit.Pixel);
			double height = Unit.Convert(textBox.Size.Height, Unit.InternalUnit, Unit.Pixel);

			// For quarter turns the grid is laid out unrotated and then turned by Rotate, so width
			// and height trade places: a 200 by 50 pixel box at 90 degrees gets Width 50 and
			// Height 200, which covers the original box once rotated.
			if (textBox.Angle == 90 || textBox.Angle == 270)
			{
				gridTag.SetAttribute("Width", XamlBuilder.ToFormattedString(height));
				gridTag.SetAttribute("Height", XamlBuilder.ToFormattedString(width));
			}
			else
			{
				gridTag.SetAttribute("Width", XamlBuilder.ToFormattedString(width));
				gridTag.SetAttribute("Height", XamlBuilder.ToFormattedString(height));
			}
			Rotate(gridTag, textBox);

			var paragraphTag = XamlBuilder.CreateChildElement(gridTag, "StackPanel");

			// Each side is moved so that it lands on the same visible edge after rotation; angles
			// other than 0, 90, 180 and 270 throw inside RotateMargins.
			var margins = RotateMargins(textBox.Margins, textBox.Angle);
			XamlBuilder.WriteMargin(paragraphTag, margins);

			// Only the vertical part of TextAlign is applied to the panel; horizontal placement
			// comes from each paragraph's own alignment, which the formatter sets.
			switch (textBox.TextAlign)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					paragraphTag.SetAttribute("VerticalAlignment", "Top");
					break;

				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					paragraphTag.SetAttribute("VerticalAlignment", "Center");
					break;

				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					paragraphTag.SetAttribute("VerticalAlignment", "Bottom");
					break;
			}

			// Shift is half the difference between the box sides in internal units, so sides of
			// 200 and 50 give 75. That is the gap between the edges of the box and the same box
			// turned a quarter about a shared centre.
			var formatter = new XamlFormatter(paragraphTag, context)
			                	{
			                		Shift = Math.Abs(textBox.Size.Width - textBox.Size.Height) / 2,
			                		Alignment = textBox.TextAlign,
			                		Angle = textBox.Angle
			                	};
			// Build drives the formatter callbacks, which append one TextBlock per paragraph to
			// the StackPanel in order.
			formattedText.Build(formatter, textBox.Bounds);

			return gridTag;
		}

    	/// <summary>
    	/// Angle 0 returns the input unchanged, and each other quarter turn builds a new Margins
    	/// with the four sides reordered. Any other angle throws an argument exception naming
    	/// Angle.
    	/// </summary>
    	private Margins RotateMargins(Margins margins, int angle)
    	{
    		switch (angle)
    		{
    			case 0:
    				return margins;
    			case 90:
    				return new Margins(margins.Right, margins.Left, margins.Top, margins.Bottom);
    			case 180:
    				return new Margins(margins.Bottom, margins.Top, margins.Right, margins.Left);
    			case 270:
    				return new Margins(margins.Left, margins.Right, margins.Bottom, margins.Top);
				default:
    				throw ExceptionBuilder.ArgumentEqual("Angle", angle);
    		}
    	}

    	/// <summary>
    	/// Turns text layout callbacks into TextBlock, Run and LineBreak elements under xmlElement.
    	/// The per-paragraph state in textTag, builder, curStyle and isFirstLine is created by
    	/// NewParagraph, so NewParagraph must come before any OutText.
    	/// </summary>
    	private class XamlFormatter : IFormattedTextBuilder
		{
			/// <summary>
			/// Offset in internal units that WriteShiftTextBlock uses for paragraphs rotated 90 or
			/// 270 degrees.
			/// </summary>
			public double Shift { get; set; }
			public int Angle { get; set; }
			public ContentAlignment Alignment { get; set; }

			private XmlElement xmlElement;
			private XmlElement textTag;
			private StringBuilder builder;
			private TextStyle curStyle;
			private bool isFirstLine = true;
			private IXamlContext xamlContext;

			public XamlFormatter(XmlElement xmlElement, IXamlContext context)
			{
				xamlContext = context;
				this.xmlElement = xmlElement;
			}

			public void StartBuild()
			{
			}

			/// <summary>
			/// Consecutive pieces in the same style, compared by reference, merge into one Run. A
			/// style change first flushes the gathered text with the old style. curStyle is null at
			/// a paragraph's start, so the first piece never flushes.
			/// </summary>
			public void OutText(string text, TextStyle style, TextMetric metric, double shift, StringFormat format)
			{
				if (style != curStyle && curStyle != null)
				{
					AddRun(builder.ToString(), curStyle);
					builder = new StringBuilder();
				}
				curStyle = style;
				builder.Append(text);
			}

			/// <summary>
			/// The interface overload has no StringFormat, so it forwards null.
			/// </summary>
			void IFormattedTextBuilder.OutText(string text, TextStyle style, TextMetric metric, double shift)
			{
				this.OutText(text, style, metric, shift, null);
			}

			public void OutLine(System.Drawing.Color color, double width, double startX, double endX, double y)
			{
			}

			/// <summary>
			/// Every string measures as 1 by 1 by 1, so layout measurements do not shape the
			/// output; line wrapping is left to the TextWrapping attribute on each TextBlock.
			/// </summary>
			public TextMetric GetTextMetric(string text, TextStyle style)
			{
				return new TextMetric(1, 1, 1);
			}

			/// <summary>
			/// Pending text becomes a Run. An empty buffer after at least one NewLine gets a
			/// single-space Run so the last line is not empty, while a paragraph with no lines adds
			/// nothing.
			/// </summary>
			public void EndParagraph()
			{
				if (builder.Length > 0)
				{
					AddRun(builder.ToString(), curStyle);
				}
				else
				{
					if (!isFirstLine)
						AddRun(" ", curStyle);
				}
			}

			/// <summary>
			/// A LineBreak goes before every line except the first, so a three-line paragraph gets
			/// two breaks.
			/// </summary>
			public void NewLine(Vector startPoint, TextMetric lineMetric)
			{
				if (!isFirstLine)
				{
					XamlBuilder.CreateChildElement(textTag, "LineBreak");
				}
				isFirstLine = false;
			}

			public void StartParagraph()
			{
			}

			public void EndBuild()
			{
			}

			/// <summary>
			/// Each paragraph becomes its own wrapping TextBlock; alignments other than the three
			/// listed leave TextAlignment unset.
			/// </summary>
			public void NewParagraph(ParagraphStyle style)
			{
				textTag = XamlBuilder.CreateChildElement(xmlElement, "TextBlock");
				textTag.SetAttribute("TextWrapping", "Wrap");

				switch (style.Alignment)
				{
					case ParagraphAlignment.Left:
						textTag.SetAttribute("TextAlignment", "Left");
						break;
					case ParagraphAlignment.Center:
						textTag.SetAttribute("TextAlignment", "Center");
						break;
					case ParagraphAlignment.Right:
						textTag.SetAttribute("TextAlignment", "Right");
						break;
				}

				XamlBuilder.WriteMargin(textTag, new Margins(style.TopIndent, style.BottomIndent, style.LeftIndent, style.RightIndent));

				WriteShiftTextBlock(textTag, style);

				// Resetting here keeps the first-line and style tracking from leaking into the
				// next paragraph.
				isFirstLine = true;
				builder = new StringBuilder();
				curStyle = null;
			}

			private void AddRun(string text, TextStyle style)
			{
				XmlElement runTag = XamlBuilder.CreateChildElement(textTag, "Run");

				runTag.SetAttribute("Text", FilterText(text));

				// The style is null only when nothing was output in the paragraph, and then the
				// Run gets no colour, decoration or font.
				if (style != null)
				{
					runTag.SetAttribute("Foreground", XamlBuilder.ColorToHex(style.TextColor));

					if (style.Underline == FontStyleMode.On)
					{
						runTag.SetAttribute("TextDecorations", "Underline");
					}

					XamlBuilder.WriteFont(runTag, style.Font, xamlContext);
				}
			}

			private string FilterText(string text)
			{
				// "{}" is the XAML escape prefix, so text starting with '{' is read literally and
				// not as a markup extension.
				return "{}" + text;
			}

			/// <summary>
			/// For 90 and 270 degrees, left moves by -Shift for left-aligned and +Shift for
			/// right-aligned paragraphs. Top moves by +Shift for top content alignment and -Shift
			/// for bottom. Centred cases and other angles stay at zero.
			/// </summary>
			private void WriteShiftTextBlock(XmlElement textTag, ParagraphStyle style)
			{
				double left = 0;
				double top = 0;

				if (Angle == 90)
				{
					switch (style.Alignment)
					{
						case ParagraphAlignment.Left:
							left -= Shift;
							break;
						case ParagraphAlignment.Right:
							left += Shift;
							break;
					}

					switch (Alignment)
					{
						case ContentAlignment.TopLeft:
						case ContentAlignment.TopCenter:
						case ContentAlignment.TopRight:
							top += Shift;
							break;

						case ContentAlignment.BottomLeft:
						case ContentAlignment.BottomCenter:
						case ContentAlignment.BottomRight:
							top -= Shift;
							break;
					}
				}
				else if (Angle == 270)
				{
					switch (style.Alignment)
					{
						case ParagraphAlignment.Left:
							left -= Shift;
							break;
						case ParagraphAlignment.Right:
							left += Shift;
							break;
					}

					switch (Alignment)
					{
						case ContentAlignment.TopLeft:
						case ContentAlignment.TopCenter:
						case ContentAlignment.TopRight:
							top += Shift;
							break;

						case ContentAlignment.BottomLeft:
						case ContentAlignment.BottomCenter:
						case ContentAlignment.BottomRight:
							top -= Shift;
							break;
					}
				}
			}
		}
	}
}
