using System.Collections.Generic;
using GarteTo.Reporting.VelneNo.Editor.TextSource;

namespace GarteTo.Reporting.VelneNo.Editor.Dialogs
{
	/// <summary>
	/// What a search dialog keeps between its showings.
	/// </summary>
	public interface ISearchSettings
	{
		/// <summary>
		/// Options of the search.
		/// </summary>
		SearchOptions SearchOptions { get; set; }

		/// <summary>
		/// Whether marking all occurrences clears the earlier bookmarks.
		/// </summary>
		bool ClearBookmarks { get; set; }

		/// <summary>
		/// Whether the dialog shows its options.
		/// </summary>
		bool OptionsVisible { get; set; }

		/// <summary>
		/// Texts searched for before.
		/// </summary>
		IList<string> SearchList { get; }

		/// <summary>
		/// Replacements used before.
		/// </summary>
		IList<string> ReplaceList { get; }
	}
}
