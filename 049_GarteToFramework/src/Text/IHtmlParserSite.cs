/*
 * Receives parser callbacks for the start and end of parsing, and for opening tags with their
 * attributes, closing tags and text runs.
 */
using System.Collections;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Text
{
	[ExcludeDocumentation]
	public interface IHtmlParserSite
	{
		void Parsing();
		void FindOpeningTag(string tagName, Hashtable attributes);
		void FindClosingTag(string tagName);
		void FindText(string text);
		void Parsed();
	}
}
