using System.Collections.Generic;
using GarteTo.Reporting.VelneNo.Editor.TextSource;

namespace GarteTo.Reporting.VelneNo.Editor.Dialogs
{
	/// <summary>
	/// What a search dialog keeps between its showings; the options start as
	/// <see cref="EditConsts.DefaultSearchOptions"/>.
	/// </summary>
	public class SearchSettings : ISearchSettings
	{
		private SearchOptions searchOptions = EditConsts.DefaultSearchOptions;
		private bool clearBookmarks = true;
		private bool optionsVisible = true;
		private List<string> searchList = new List<string>();
		private List<string> replaceList = new List<string>();

		/// <summary>
		/// Gets or sets the options of the search.
		/// </summary>
		public SearchOptions SearchOptions
		{
			get { return searchOptions; }
			set { searchOptions = value; }
		}

		/// <summary>
		/// Gets or sets whether marking all occurrences clears the earlier bookmarks.
		/// </summary>
		public bool ClearBookmarks
		{
			get { return clearBookmarks; }
			set { clearBookmarks = value; }
		}

		/// <summary>
		/// Gets or sets whether the dialog shows its options.
		/// </summary>
		public bool OptionsVisible
		{
			get { return optionsVisible; }
			set { optionsVisible = value; }
		}

		/// <summary>
		/// Gets the texts searched for before.
		/// </summary>
		public IList<string> SearchList
		{
			get { return searchList; }
		}

		/// <summary>
		/// Gets the replacements used before.
		/// </summary>
		public IList<string> ReplaceList
		{
			get { return replaceList; }
		}
	}
}
