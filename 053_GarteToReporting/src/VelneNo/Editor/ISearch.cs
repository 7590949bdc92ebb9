using System.Text.RegularExpressions;
using GarteTo.Reporting.VelneNo.Editor.Dialogs;
using GarteTo.Reporting.VelneNo.Editor.TextSource;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// Searching and replacing in a text, as a search dialog drives it.
	/// </summary>
	public interface ISearch
	{
		/// <summary>
		/// Selects the next occurrence of the text (or of the expression, when given) from the
		/// caret; remembers the text, options and expression for <see cref="FindNext"/> and
		/// <see cref="FindPrevious"/>. Returns whether it was found.
		/// </summary>
		bool Find(string text, SearchOptions options, Regex expression);

		/// <summary>
		/// Repeats the last search forwards.
		/// </summary>
		bool FindNext();

		/// <summary>
		/// Repeats the last search backwards.
		/// </summary>
		bool FindPrevious();

		/// <summary>
		/// Replaces every occurrence; <paramref name="count"/> tells how many were replaced.
		/// </summary>
		bool ReplaceAll(string text, string replaceWith, SearchOptions options, Regex expression, out int count);

		/// <summary>
		/// Puts a bookmark on every occurrence and returns how many there are; with
		/// <paramref name="clearPrevious"/> the earlier bookmarks go first.
		/// </summary>
		int MarkAll(string text, SearchOptions options, Regex expression, bool clearPrevious);

		/// <summary>
		/// Tells whether the selection is an occurrence of the last search, which a replace
		/// replaces before it looks for the next one.
		/// </summary>
		bool NeedReplaceCurrent(out Match match);

		/// <summary>
		/// Replaces the selected occurrence; with regular expressions, the replacement may refer to
		/// the match's groups ($1).
		/// </summary>
		bool ReplaceCurrent(string replaceWith, SearchOptions options, Match match);

		/// <summary>
		/// Returns the word at the caret, or an empty string.
		/// </summary>
		string GetTextToSearchAtCursor();

		/// <summary>
		/// Tells whether text is selected, and gives it.
		/// </summary>
		bool CanSearchSelection(out string selectedText);

		/// <summary>
		/// Tells the user the text was not found, unless the options say to search silently.
		/// </summary>
		void ShowNotFound(string caption);

		/// <summary>
		/// Gets or sets the options of the last search.
		/// </summary>
		SearchOptions SearchOptions { get; set; }

		/// <summary>
		/// Gets or sets whether a search is still to find its first occurrence.
		/// </summary>
		bool FirstSearch { get; set; }

		/// <summary>
		/// Gets or sets the dialog that searches in this text.
		/// </summary>
		ISearchDialog SearchDialog { get; set; }
	}
}
