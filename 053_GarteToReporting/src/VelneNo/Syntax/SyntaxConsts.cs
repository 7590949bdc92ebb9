using System.Drawing;

namespace GarteTo.Reporting.VelneNo.Syntax
{
	/// <summary>
	/// Contains main constants of the SyntaxHighlighting library for Textsource
	/// </summary>
	public class SyntaxConsts
	{
		///<summary>
		///Intial version of lex scheme.
		///</summary>
		public static string DefaultLexSchemeVersion = "1.5";

		/// <summary>
		/// Copyright info.
		/// </summary>
		public const string DefaultCopyright = "Copyright (c) 2004 - 2010 Example Software LLC.";

		/// <summary>
		/// Author of Lex plug-in.
		/// </summary>
		public const string DefaultAuthor = "Example Software, LLC.";


		/// <summary>
		/// Default symbols foreground color.
		/// </summary>
		public static Color DefaultSymbolForeColor = SystemColors.WindowText;
		/// <summary>
		/// Default indents foreground color.
		/// </summary>
		public static Color DefaultIndentsForeColor = SystemColors.ControlText;
		/// <summary>
		/// Default reswords foreground color.
		/// </summary>
		public static Color DefaultReswordForeColor = Color.Blue;
		/// <summary>
		/// Default numbers foreground color.
		/// </summary>
		public static Color DefaultNumbersForeColor = SystemColors.ControlText;
		/// <summary>
		/// Default comments foreground color.
		/// </summary>
		public static Color DefaultCommentsForeColor = Color.Green;
		/// <summary>
		/// Default strings foreground color.
		/// </summary>
		public static Color DefaultStringsForeColor = Color.Maroon;
		/// <summary>
		/// Default directives foreground color.
		/// </summary>
		public static Color DefaultDirectivesForeColor = Color.Blue;
		/// <summary>
		/// Default xml tags foreground color.
		/// </summary>
		public static Color DefaultXmlCommentsForeColor = Color.Gray;
		/// <summary>
		/// Default HTML parameters foreground color.
		/// </summary>
		public static Color DefaultHtmlParamsForeColor = Color.Red;
		/// <summary>
		/// Default Code Snippet foreground color.
		/// </summary>
		public static Color DefaultCodeSnippetForeColor = Color.Black;
		/// <summary>
		/// Default syntax errors foreground color.
		/// </summary>
		public static Color DefaultSyntaxErrorsForeColor = Color.Red;
		/// <summary>
		/// Default Code Snippet background color.
		/// </summary>
		public static Color DefaultCodeSnippetBackColor = Color.FromArgb(180, 228, 180);

		/// <summary>
		/// Default Transparent color.
		/// </summary>
		public static Color DefaultTransparentColor = Color.Magenta;

		/// <summary>
		/// Default code completion delay.
		/// </summary>
		public static int DefaultCompletionDelay = 100;

		/// <summary>
		/// Scope names are matched as plain strings. They are static fields rather than constants,
		/// so they can be reassigned at run time and every reader sees the new value.
		/// </summary>
		public static string OutlineText = "Outline_Text";
		public static string DeclarationScope = "Declaration_Scope";
		/// <summary>
		/// Definition_Scope is a prefix of the two names below, so scopes must be matched exactly,
		/// not with StartsWith.
		/// </summary>
		public static string DefinitionScope = "Definition_Scope";
		public static string DefinitionScopeEndExpected = "Definition_Scope_End_Expected";
		public static string DefinitionScopeEnd = "Definition_Scope_End";
		public static string BlockScope = "Block_Scope";
		public static string SuppressReparsingScope = "SuppressReparsing_Scope";

		public static char DefaultCaretSymbol = '|';
		public static string DefaultHtmlAutoIndentChars = "\r\n";
		/// <summary>
		/// The delimiter and separator are strings, not chars, so they are not limited to one
		/// character.
		/// </summary>
		public static string DefaultSnippetDelimiter = "$";
		public static string DefaultSnippetPathSeparator = ">";
		/// <summary>
		/// The bold start and end tags are used as a pair. Change both together, or the emitted
		/// markup is left unbalanced.
		/// </summary>
		public static string DefaultBoldTag = "<b>";
		public static string DefaultBoldEndTag = "</b>";
		public static string DefaultBrTag = "<br>";
		public static string SummaryDescription = "Summary";
	}
}
