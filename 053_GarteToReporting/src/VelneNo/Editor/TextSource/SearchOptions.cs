using System;

namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// Options of searching and replacing text.
	/// </summary>
	[Flags]
	public enum SearchOptions
	{
		None = 0,
		/// <summary>
		/// Upper and lower case differ.
		/// </summary>
		CaseSensitive = 1,
		/// <summary>
		/// Only whole words match.
		/// </summary>
		WholeWordsOnly = 2,
		/// <summary>
		/// The text searched for is a regular expression.
		/// </summary>
		RegularExpressions = 4,
		/// <summary>
		/// Searches towards the beginning of the text.
		/// </summary>
		BackwardSearch = 8,
		/// <summary>
		/// A search that reaches the end (or beginning) goes on from the other end once.
		/// </summary>
		CycledSearch = 16,
		/// <summary>
		/// Nothing is shown when the text is not found.
		/// </summary>
		SilentSearch = 32,
		/// <summary>
		/// Each replacement is confirmed first.
		/// </summary>
		PromptOnReplace = 64,
		/// <summary>
		/// The search covers the whole scope rather than going on from the caret.
		/// </summary>
		EntireScope = 128,
		/// <summary>
		/// Hidden (collapsed) text is searched too.
		/// </summary>
		SearchHiddenText = 256,
		/// <summary>
		/// A search dialog starts with the word at the caret.
		/// </summary>
		FindTextAtCursor = 512,
		/// <summary>
		/// A search dialog starts with the selected text.
		/// </summary>
		FindSelectedText = 1024
	}
}
