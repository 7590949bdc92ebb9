/*
 * Turns HTML text into callbacks on an IHtmlParserSite. Parse calls Parsing, walks the scanner's
 * tokens, then calls Parsed. Opening tags are reported with their attributes, closing tags by
 * name, and adjacent text runs as one string. Both parse methods read one token too far and call
 * BackStep; the scanner saves only one position, so each BackStep must directly follow a Scan.
 */
using System.Collections;

namespace GarteTo.Framework.Text
{
	/// <exclude />
	[ExcludeDocumentation]
	public class HtmlParser
	{
		private IHtmlParserSite htmlParserSite;
		private HtmlScaner scaner;

		private string htmlText = "";

		public HtmlParser(string htmlText, IHtmlParserSite htmlParserSite)
		{
			this.htmlText = string.IsNullOrEmpty(htmlText) ? "" : htmlText;
			this.htmlParserSite = htmlParserSite;
		}

		public void Parse()
		{
			scaner = new HtmlScaner(htmlText.ToCharArray());
			htmlParserSite.Parsing();
			HtmlParse();
			htmlParserSite.Parsed();
		}

		private void HtmlParse()
		{
			string lexeme = string.Empty;
			HtmlToken token = HtmlToken.EndOfText;

			token = scaner.Scan(out lexeme);

			while (token != HtmlToken.EndOfText)
			{
				switch (token)
				{
					case HtmlToken.OpeningTag:
						htmlParserSite.FindOpeningTag(lexeme, AttributesParse());
						break;
					case HtmlToken.ClosingTag:
						htmlParserSite.FindClosingTag(lexeme);
						break;
					case HtmlToken.Text:
						string text = string.Empty;
						// Adjacent Text tokens are joined, since the scanner splits text at a '<'
						// that does not start a tag: "a < b" arrives as "a " and "< b".
						while (token == HtmlToken.Text)
						{
							text = text + lexeme;
							token = scaner.Scan(out lexeme);
						}
						// The loop stopped on a non-text token, and stepping back lets the Scan at
						// the end of the outer loop return it again.
						scaner.BackStep();
						htmlParserSite.FindText(text);
						break;
				}
				token = scaner.Scan(out lexeme);
			}
		}

		/// <summary>
		/// The first value for a name wins. For align=center the tokens are ALIGN, '=' and CENTER:
		/// ALIGN becomes the name, '=' sets isAttributeExpected, and CENTER is stored as ALIGN's
		/// value but, because a '=' preceded it, not kept as a new name.
		/// </summary>
		private Hashtable AttributesParse()
		{
			string name = null, value = null;
			bool isAttributeExpected = false;
			Hashtable result = new Hashtable();
			HtmlToken token = HtmlToken.EndOfText;
			string lexeme = string.Empty;
			token = scaner.Scan(out lexeme);

			while ((token == HtmlToken.Identificator) || (token == HtmlToken.Equality) || (token == HtmlToken.Value))
			{
				switch (token)
				{
					case HtmlToken.Value:
						if (value == null)
							value = lexeme;
						if (name != null)
						{
							if (!result.ContainsKey(name))
								result.Add(name, lexeme);
							value = null;
							name = null;
							isAttributeExpected = false;
						}
						break;
					case HtmlToken.Equality:
						isAttributeExpected = true;
						break;
					case HtmlToken.Identificator:
						if (name == null)
						{
							name = lexeme;
							value = null;
							isAttributeExpected = false;
						}
						else
						{
							if (!result.ContainsKey(name))
								result.Add(name, lexeme);
							value = null;
							name = null;
							if (!isAttributeExpected)
								name = lexeme;
							isAttributeExpected = false;
						}
						break;
				}
				token = scaner.Scan(out lexeme);
			}

			// At '>' the scanner returns the following token, with its saved position just after
			// '>', so this step hands that token back to HtmlParse.
			scaner.BackStep();

			return result;
		}
	}
}
