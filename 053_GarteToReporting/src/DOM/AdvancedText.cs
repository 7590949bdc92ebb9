using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Text;
using GarteTo.Reporting.DOM.Attributes;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A text control whose text may carry HTML formatting; rendered and measured as its plain text.
	/// </summary>
	[ToolboxImage(typeof(AdvancedText))]
	[RibbonTreeImage("InsertAdvancedText16")]
	public class AdvancedText : TextControl
	{
		/// <summary>
		/// The text without its markup.
		/// </summary>
		public override string GetDisplayText()
		{
			string s = Text;
			System.Text.StringBuilder plain = new System.Text.StringBuilder(s.Length);
			bool inTag = false;
			foreach (char c in s)
			{
				if (c == '<')
					inTag = true;
				else if (c == '>')
					inTag = false;
				else if (!inTag)
					plain.Append(c);
			}
			return System.Net.WebUtility.HtmlDecode(plain.ToString());
		}

		/// <summary>
		/// Reads the text's HTML into formatted text, in the control's font and text colour and
		/// aligned as the control's text.
		/// </summary>
		public FormattedText GetFormattedText()
		{
			HtmlReader reader = new HtmlReader();
			reader.DefaultTextStyle = new TextStyle(Font ?? new FontDescriptor("Arial", 10),
				Fill.IsNullOrEmpty(TextFill) ? Color.Black : TextFill.GetReplaceColor());
			int align = (int)TextAlign;
			reader.DefaultParagraphStyle = new ParagraphStyle((align & 0x111) != 0 ? ParagraphAlignment.Left
				: (align & 0x222) != 0 ? ParagraphAlignment.Center : ParagraphAlignment.Right);
			FormattedText formattedText = new FormattedText();
			reader.AppendText(formattedText, Text);
			return formattedText;
		}
	}
}
