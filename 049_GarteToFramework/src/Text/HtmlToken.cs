using System.Collections;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Text
{
	[ExcludeDocumentation]
	public enum HtmlToken
	{
		/// <summary>
		/// EndOfText ends the token stream.
		/// </summary>
		OpeningTag,
		ClosingTag,
		Identificator,
		Equality,
		Value,
		Text,
		EndOfText
	}

	internal delegate void OpenTagHandler(Hashtable attributes);

	internal delegate void CloseTagHandler();
}
