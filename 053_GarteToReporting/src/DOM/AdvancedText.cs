using GarteTo.Framework.Drawing;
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
	}
}
