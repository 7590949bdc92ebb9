using GarteTo.Reporting.VelneNo;
using GarteTo.Reporting.VelneNo.Syntax.Schemes;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// Chooses the parser a script editor highlights a script of a document with: the document's
	/// script language (C# when there is no document). The kind of script (class body, method
	/// body, expression) is lexed alike.
	/// </summary>
	internal class ScriptParser
	{
		private ScriptLanguage language = ScriptLanguage.CSharp;

		public ScriptParser(Document document, ScriptParserType type)
		{
			if (document != null)
				language = document.ScriptLanguage;
		}

		/// <summary>
		/// Creates the parser for the script language.
		/// </summary>
		public Parser CreateParser()
		{
			LanguageParser parser = new LanguageParser();
			parser.Language = language == ScriptLanguage.VisualBasicNET ? Languages.VbNet : Languages.Cs;
			return parser;
		}
	}
}
