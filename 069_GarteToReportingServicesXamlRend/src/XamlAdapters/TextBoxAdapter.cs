using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.XamlRendering.ModelWriting;
using GarteTo.ReportingServices.XamlRendering.Styles;
using GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text;
using Paragraph = Microsoft.ReportingServices.OnDemandReportRendering.Paragraph;
using TextRun = Microsoft.ReportingServices.OnDemandReportRendering.TextRun;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
	/// <summary>
	/// Writes a text box as a Border holding a TextBlock of Runs for each paragraph. A text box that shows
	/// or hides other items carries "toggle:" and its unique name for the viewers' click, one with an
	/// interactive sort "sort:", its unique name and the direction the click sorts in, one with an action
	/// (a drill-through, bookmark or hyperlink) that action.
	/// </summary>
	public class TextBoxAdapter : ReportItemAdapter
	{
		public override void Write(XamlWriter writer, ModelWriter modelWriter, Context context)
		{
			TextBox textBox = (TextBox)ReportItem;
			Style style = textBox.Style;
			writer.WriteStartElement("Border");
			WritePosition(writer, context);
			// A text box that can grow writes its height only as a minimum, so longer text makes
			// it taller.
			writer.WriteAttributeString(textBox.CanGrow ? "MinHeight" : "Height", writer.ConvertToString(XamlWriter.ToPixels(Height)));
			StyleHelper.WriteBackground(writer, style);
			new BorderDefinition(textBox).WriteBorders(writer);
			writer.WriteAttributeString("Padding", StyleHelper.GetPadding(writer, style));
			WriteItemToolTip(writer);
			// Only one click action is written: a toggle wins over a sort, and a sort over the
			// item's own action.
			if (textBox.IsToggleParent)
			{
				writer.WriteAttributeString("local:ActionInfo.Value", "toggle:" + textBox.Instance.UniqueName);
				// Records the page each toggle is on; a second toggle with the same unique name
				// overwrites the entry.
				writer.Document.ToggleDictionary[textBox.Instance.UniqueName] = context.PageInfo.PageIndex;
			}
			else if (textBox.CanSort)
			{
				// The value holds the direction the next click applies: Ascending becomes
				// Descending, any other state Ascending, as in "sort:name;Descending".
				writer.WriteAttributeString("local:ActionInfo.Value", "sort:" + textBox.Instance.UniqueName + ";"
					+ (textBox.Instance.SortState == SortOptions.Ascending ? SortOptions.Descending : SortOptions.Ascending));
			}
			else if (textBox.Action != null)
			{
				StyleHelper.WriteAction(writer, textBox.Action);
			}
			writer.WriteStartElement("StackPanel");
			WriteTargets(writer, context);
			// XAML calls the middle "Center"; Top and Bottom keep their names.
			writer.WriteAttributeString("VerticalAlignment", style.VerticalAlign == VerticalAlignments.Middle ? "Center" : style.VerticalAlign.ToString());
			List<ThumbnailModel.Text.Paragraph> model = new List<ThumbnailModel.Text.Paragraph>();
			foreach (Paragraph paragraph in textBox.Paragraphs)
			{
				writer.WriteStartElement("TextBlock");
				writer.WriteAttributeString("TextWrapping", "Wrap");
				// General alignment is written as Left, and other alignments keep their names.
				writer.WriteAttributeString("TextAlignment", paragraph.Style.TextAlign == TextAlignments.General ? "Left" : paragraph.Style.TextAlign.ToString());
				ThumbnailModel.Text.Paragraph modelParagraph = new ThumbnailModel.Text.Paragraph();
				modelParagraph.HorizontalAlignment = paragraph.Style.TextAlign == TextAlignments.Center ? HorizontalAlignment.Center
					: paragraph.Style.TextAlign == TextAlignments.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
				// Order is left, right, top, bottom. model.Count is zero only for the first
				// paragraph, so only that one takes the top padding.
				modelParagraph.Padding = new Padding(new List<int>
				{
					(int)XamlWriter.ToPixels(style.PaddingLeft), (int)XamlWriter.ToPixels(style.PaddingRight),
					model.Count == 0 ? (int)XamlWriter.ToPixels(style.PaddingTop) : 0, 0
				});
				foreach (TextRun run in paragraph.TextRuns)
				{
					writer.WriteStartElement("Run");
					StyleHelper.WriteFont(writer, run.Style);
					// A null run value writes an empty Run.
					writer.WriteString(run.Instance.Value ?? string.Empty);
					writer.WriteEndElement();
					AddWords(modelParagraph, run);
				}
				writer.WriteEndElement();
				model.Add(modelParagraph);
			}
			writer.WriteEndElement();
			writer.WriteEndElement();

			TextVerticalAlignment alignment = style.VerticalAlign == VerticalAlignments.Middle ? TextVerticalAlignment.Middle
				: style.VerticalAlign == VerticalAlignments.Bottom ? TextVerticalAlignment.Bottom : TextVerticalAlignment.Top;
			// The thumbnail model gets the item's position within the container, with the same
			// pixel size as the XAML.
			modelWriter.AddTextBox(context.PositionInContainer.X + GetLeft(context), context.PositionInContainer.Y + GetTop(context),
				XamlWriter.ToPixels(Width), XamlWriter.ToPixels(Height), model, alignment, textBox.CanGrow);
		}

		/// <summary>
		/// The thumbnail lays text out by words, each with its trailing spaces, and a break between them.
		/// </summary>
		private static void AddWords(ThumbnailModel.Text.Paragraph paragraph, TextRun run)
		{
			// Regular is the zero flag, so each style absent adds nothing to the combination.
			FontStyle fontStyle = (run.Style.FontWeight == FontWeights.Bold ? FontStyle.Bold : FontStyle.Regular)
				| (run.Style.FontStyle == FontStyles.Italic ? FontStyle.Italic : FontStyle.Regular)
				| (run.Style.TextDecoration == TextDecorations.Underline ? FontStyle.Underline : FontStyle.Regular);
			// Points from millimetres: a 10 mm size gives 10 / 25.4 * 72, about 28.35 pt.
			float fontSize = (float)(run.Style.FontSize.ToMillimeters() / 25.4 * 72);
			// Each match is a word with the whitespace after it, so leading whitespace is dropped:
			// "a  b" yields "a  " and "b".
			foreach (Match word in Regex.Matches(run.Instance.Value ?? string.Empty, @"\S+\s*"))
			{
				paragraph.TextRuns.Add(new ThumbnailModel.Text.TextRun { Text = word.Value, FontFamily = run.Style.FontFamily, FontSize = fontSize, FontStyle = fontStyle });
				// A whitespace marker follows every word, the last one included.
				paragraph.TextRuns.Add(new ThumbnailModel.Text.TextRun { IsWhiteSpace = true, FontFamily = run.Style.FontFamily, FontSize = fontSize });
			}
		}
	}
}
