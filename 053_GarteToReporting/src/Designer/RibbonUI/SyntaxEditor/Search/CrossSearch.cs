/*
 * Runs text search, replace and mark operations across several script editors stacked in a panel
 * container, handing each step to the syntax editor of a ModernExpandHeading. Find stores its
 * text, options and regex in fields, and FindNext, FindPrevious and ShowNotFound reuse them, so
 * Find is expected to run first. With EntireScope set, an operation touches only the active
 * heading. Otherwise it walks StackControls starting at the active heading, or the first one if
 * none is active, and brings the heading that holds a hit into view. Many interface members only
 * log a warning and return a default value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Logging;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.VelneNo.Common;
using GarteTo.Reporting.VelneNo.Editor;
using GarteTo.Reporting.VelneNo.Editor.Dialogs;
using GarteTo.Reporting.VelneNo.Editor.TextSource;
#pragma warning disable CS1591

namespace GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search
{
	/// <summary>
	/// Adapts a group of script editors to the single-editor ISearch and ITextSearch contracts so
	/// that one search dialog can drive all of them.
	/// </summary>
	internal class CrossSearch : ISearch, ITextSearch
	{
		/// <summary>
		/// Localization section passed to Language.CurrentLanguage.GetString in ShowNotFound; the
		/// literal texts given there are used as fallbacks.
		/// </summary>
		private const string sectionConst = "GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search.ModernSearchControl";

		/// <summary>
		/// The {0} placeholder receives the signature of the member that was called, and the result
		/// is logged as a warning.
		/// </summary>
		private const string notImplementedTemplate = "Calling of not implemented method GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search.CrossSearch: {0}";

		private Controls.ScriptPanels _scriptPanels;

		/// <summary>
		/// Last search text, options and regex given to Find, read again by FindNext, FindPrevious
		/// and ShowNotFound; they keep their default values until Find is called.
		/// </summary>
		private string _searchText;
		private SearchOptions _searchOptions;

		private System.Text.RegularExpressions.Regex _searchExpression;

		/// <summary>
		/// Only stored and returned through the SearchDialog property; no search logic here reads
		/// it.
		/// </summary>
		private ISearchDialog _searchDialog;

		public CrossSearch( Controls.ScriptPanels scriptPanels )
		{
			_scriptPanels = scriptPanels;
		}

		#region ISearch Members

		public bool Find( string text )
		{
			return Find( text, SearchOptions.None, null );
		}

		public bool Find( string text, SearchOptions options )
		{
			return Find( text, options, null );
		}

		/// <summary>
		/// Saves the parameters for later calls, then searches either the active heading alone
		/// (EntireScope) or the headings from the start heading to the end of the stack in
		/// iteration order.
		/// </summary>
		public bool Find( string text, SearchOptions options, System.Text.RegularExpressions.Regex expression )
		{
			_searchText = text;
			_searchOptions = options;
			_searchExpression = expression;

			Controls.ModernExpandHeading modernExpandHeading = _scriptPanels.GetActiveHeading();

			// The heading is expanded and panel positions are recalculated before its editor
			// searches, so a hit lands in a visible, laid-out editor.
			if ( ( _searchOptions & SearchOptions.EntireScope ) != 0 )
			{
				if ( modernExpandHeading != null )
				{
					modernExpandHeading.Expand();
					_scriptPanels.RecalculatePanelPosition();
					return modernExpandHeading.SyntaxEditor.Find( text, options, expression );
				}
				return false;
			}


			// With no active heading, the search begins at the first heading.
			if ( modernExpandHeading == null )
			{
				modernExpandHeading = _scriptPanels.GetFirstHeading();
			}

			if ( modernExpandHeading == null )
			{
				return false;
			}

			// Becomes true once the start heading is reached; from then on every later
			// ModernExpandHeading is searched as well, while headings before the start and
			// non-heading controls (the as-cast gives null) are skipped.
			bool findInSecond = false;

			for ( int index = 0; index < _scriptPanels.StackControls.Count; index++ )
			{
				int n = index;

				// BackwardSearch reverses the walk: with 3 stack controls, index 0, 1, 2 maps to n
				// = 2, 1, 0.
				if ( ( _searchOptions & SearchOptions.BackwardSearch ) != 0 )
				{
					n = _scriptPanels.StackControls.Count - 1 - index;
				}

				Controls.ModernExpandHeading c = _scriptPanels.StackControls[ n ] as Controls.ModernExpandHeading;

				// When c equals the start heading it is non-null, because a null start heading has
				// already returned false.
				if ( c == modernExpandHeading || ( findInSecond && c != null ) )
				{
					findInSecond = true;

					// On a hit the heading is focused, expanded and laid out; on a miss its
					// selection is cleared and its FirstSearch is set to true before the walk
					// moves on.
					if ( c.SyntaxEditor.Find( text, options, expression ) )
					{
						c.Focus();
						c.Expand();
						_scriptPanels.RecalculatePanelPosition();
						return true;
					}
					c.SyntaxEditor.Selection.Clear();
					c.SyntaxEditor.FirstSearch = true;
				}
			}

			// No heading from the start to the end of the order matched; the walk does not wrap
			// around to headings before the start.
			return false;
		}

		public bool Find( string text, SearchOptions options, System.Text.RegularExpressions.Regex expression, System.Collections.Generic.IList<IRange> ranges )
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool Find(string text, VelneNo.Editor.TextSource.SearchOptions options, System.Text.RegularExpressions.Regex expression, IList<VelneNo.Common.IRange> ranges)" ) );
			return false;
		}


		/// <summary>
		/// Ignores new parameters and uses the state stored by Find. The walk is always forward,
		/// whatever BackwardSearch says. The start heading continues with its editor's own
		/// FindNext, and later headings run a fresh Find with the stored text, options and regex.
		/// </summary>
		public bool FindNext()
		{
			Controls.ModernExpandHeading modernExpandHeading = _scriptPanels.GetActiveHeading();
			bool findInSecond = false;

			if ( ( _searchOptions & SearchOptions.EntireScope ) != 0 )
			{
				if ( modernExpandHeading != null )
				{
					modernExpandHeading.Expand();
					_scriptPanels.RecalculatePanelPosition();

					return modernExpandHeading.SyntaxEditor.FindNext();
				}
				return false;
			}


			if ( modernExpandHeading == null )
			{
				modernExpandHeading = _scriptPanels.GetFirstHeading();
				if ( modernExpandHeading != null )
				{
					// The first heading stands in for a missing active heading, and its
					// FirstSearch flag is set to true before its editor's FindNext runs.
					modernExpandHeading.SyntaxEditor.FirstSearch = true;
				}
			}

			if ( modernExpandHeading == null )
			{
				return false;
			}

			bool startPanelReached = false;

			for ( int index = 0; index < _scriptPanels.StackControls.Count; index++ )
			{
				Controls.ModernExpandHeading c = _scriptPanels.StackControls[ index ] as Controls.ModernExpandHeading;

				if ( c == modernExpandHeading || ( startPanelReached && c != null ) )
				{
					startPanelReached = true;
					// findInSecond is still false only while c is the start heading, so FindNext
					// runs on that editor alone.
					if ( !findInSecond )
					{
						if ( c.SyntaxEditor.FindNext() )
						{
							// Here c and modernExpandHeading are the same heading.
							modernExpandHeading.Focus();
							modernExpandHeading.Expand();
							_scriptPanels.RecalculatePanelPosition();
							return true;
						}

						c.SyntaxEditor.Selection.Clear();
						if ( ( _searchOptions & SearchOptions.EntireScope ) != 0 )
						{
							return false;
						}
						// From here every later heading is searched with Find instead of FindNext.
						findInSecond = true;
					}
					else
					{
						if ( c.SyntaxEditor.Find( _searchText, _searchOptions, _searchExpression ) )
						{
							c.Focus();
							c.Expand();
							_scriptPanels.RecalculatePanelPosition();
							return true;
						}
						// A later heading with no match gets FirstSearch set to true, as in Find.
						c.SyntaxEditor.FirstSearch = true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Only logs the not-implemented warning and returns false.
		/// </summary>
		private bool SearchInSripts()
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "private bool SearchInSripts()" ) );
			return false;
		}


		/// <summary>
		/// Walks the stack from last to first. The start heading continues with its editor's
		/// FindPrevious. Each earlier heading then searches backward from its end. Headings after
		/// the start in stack order come first in this walk and are skipped because findInSecond is
		/// still false.
		/// </summary>
		public bool FindPrevious()
		{
			Controls.ModernExpandHeading modernExpandHeading = _scriptPanels.GetActiveHeading();

			if ( ( _searchOptions & SearchOptions.EntireScope ) != 0 )
			{
				if ( modernExpandHeading != null )
				{
					modernExpandHeading.Expand();
					_scriptPanels.RecalculatePanelPosition();
					return modernExpandHeading.SyntaxEditor.FindPrevious();
				}
				return false;
			}

			// As in FindNext, the first heading is used when none is active, and its FirstSearch
			// flag is set to true.
			if ( modernExpandHeading == null )
			{
				modernExpandHeading = _scriptPanels.GetFirstHeading();
				if ( modernExpandHeading != null )
				{
					modernExpandHeading.SyntaxEditor.FirstSearch = true;
				}
			}

			if ( modernExpandHeading == null )
			{
				return false;
			}

			bool findInSecond = false;

			for ( int index = _scriptPanels.StackControls.Count - 1; index >= 0; index-- )
			{
				Controls.ModernExpandHeading c = _scriptPanels.StackControls[ index ] as Controls.ModernExpandHeading;
				if ( c == modernExpandHeading )
				{
					if ( c.SyntaxEditor.FindPrevious() )
					{
						c.Focus();
						c.Expand();
						_scriptPanels.RecalculatePanelPosition();
						return true;
					}
					c.SyntaxEditor.Selection.Clear();
					if ( ( _searchOptions & SearchOptions.EntireScope ) != 0 )
					{
						return false;
					}
					findInSecond = true;
				}
				else if ( c != null )
				{
					if ( findInSecond )
					{
						// Places the caret after the last character of the last line, given as
						// column X and line Y: with 3 lines whose last is "abc", Position becomes
						// (3, 2).
						c.SyntaxEditor.Position =
							new Point( c.SyntaxEditor.Lines[ c.SyntaxEditor.Lines.Count - 1 ].Length, c.SyntaxEditor.Lines.Count - 1 );
						// BackwardSearch is added to the stored options so this editor is searched
						// from the end toward its beginning.
						if ( c.SyntaxEditor.Find( _searchText, _searchOptions | SearchOptions.BackwardSearch, _searchExpression ) )
						{
							c.Focus();
							c.Expand();
							_scriptPanels.RecalculatePanelPosition();
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Only logs a warning and returns false, as do the other CanFind and FindSelected members
		/// below.
		/// </summary>
		public bool FindNextSelected()
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool FindNextSelected()" ) );
			return false;
		}

		public bool FindPreviousSelected()
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool FindNextSelected()" ) );
			return false;
		}

		public bool CanFindNext()
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool CanFindNext()" ) );
			return false;
		}

		public bool CanFindPrevious()
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool CanFindPrevious()" ) );
			return false;
		}

		public bool CanFindNextSelected()
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool CanFindNextSelected()" ) );
			return false;
		}

		public bool CanFindPreviousSelected()
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool CanFindPreviousSelected()" ) );
			return false;
		}

		public bool Replace( string text, string replaceWith )
		{
			return Replace( text, replaceWith, SearchOptions.None, null );
		}

		public bool Replace( string text, string replaceWith, SearchOptions options )
		{
			return Replace( text, replaceWith, options, null );
		}

		public bool Replace( string text, string replaceWith, SearchOptions options, System.Text.RegularExpressions.Regex expression )
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool Replace(string text, string replaceWith, VelneNo.Editor.TextSource.SearchOptions options, System.Text.RegularExpressions.Regex expression)" ) );
			return false;
		}

		public bool ReplaceAll( string text, string replaceWith, out int count )
		{
			return ReplaceAll( text, replaceWith, SearchOptions.None, null, out count );
		}

		public bool ReplaceAll( string text, string replaceWith, SearchOptions options, out int count )
		{
			return ReplaceAll( text, replaceWith, options, null, out count );
		}

		/// <summary>
		/// With EntireScope, only the active heading is changed. Otherwise every heading's editor
		/// replaces on its own, and the counts are summed: counts 2, 0 and 3 give count 5. Only the
		/// first and third headings are focused and expanded, so the last heading with a
		/// replacement ends up focused.
		/// </summary>
		public bool ReplaceAll( string text, string replaceWith, SearchOptions options, System.Text.RegularExpressions.Regex expression, out int count )
		{
			count = 0;
			Controls.ModernExpandHeading modernExpandHeading;

			if ( ( options & SearchOptions.EntireScope ) != 0 )
			{
				modernExpandHeading = _scriptPanels.GetActiveHeading();
				if ( modernExpandHeading != null )
				{
					modernExpandHeading.Expand();
					_scriptPanels.RecalculatePanelPosition();
					return modernExpandHeading.SyntaxEditor.ReplaceAll( text, replaceWith, options, expression, out count );
				}
				return false;
			}


			bool found = false;
			for ( int index = 0; index < _scriptPanels.StackControls.Count; index++ )
			{
				Controls.ModernExpandHeading c = _scriptPanels.StackControls[ index ] as Controls.ModernExpandHeading;
				if ( c != null )
				{
					int cnt;

					// The non-short-circuit |= still calls ReplaceAll on every heading after found
					// has become true.
					found |= c.SyntaxEditor.ReplaceAll( text, replaceWith, options, expression, out cnt );
					if ( cnt != 0 )
					{
						c.Focus();
						c.Expand();
						_scriptPanels.RecalculatePanelPosition();
					}
					count += cnt;
				}
			}
			return found;
		}

		/// <summary>
		/// Logs a warning and zeroes both out parameters without touching any editor.
		/// </summary>
		public bool ReplaceAll( string text, string replaceWith, SearchOptions options, System.Text.RegularExpressions.Regex expression, out int count, out bool abort )
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool ReplaceAll(string text, string replaceWith, VelneNo.Editor.TextSource.SearchOptions options, System.Text.RegularExpressions.Regex expression, out int count, out bool abort)" ) );

			count = 0;
			abort = false;

			return false;
		}

		public int MarkAll( string text, bool clearPrevious )
		{
			return MarkAll( text, SearchOptions.None, null, clearPrevious );
		}

		public int MarkAll( string text, SearchOptions options, bool clearPrevious )
		{
			return MarkAll( text, options, null, clearPrevious );
		}

		/// <summary>
		/// Sums the marks from every heading's editor, or returns the active editor's count under
		/// EntireScope (0 if none is active). Unlike Find, it does not expand or focus any heading.
		/// </summary>
		public int MarkAll( string text, SearchOptions options, System.Text.RegularExpressions.Regex expression, bool clearPrevious )
		{
			int cnt = 0;
			if ( ( options & SearchOptions.EntireScope ) != 0 )
			{
				Controls.ModernExpandHeading modernExpandHeading = _scriptPanels.GetActiveHeading();
				if ( modernExpandHeading != null )
				{
					return modernExpandHeading.SyntaxEditor.MarkAll( text, options, expression, clearPrevious );
				}
				return 0;
			}

			for ( int index = 0; index < _scriptPanels.StackControls.Count; index++ )
			{
				Controls.ModernExpandHeading c = _scriptPanels.StackControls[ index ] as Controls.ModernExpandHeading;
				if ( c != null )
				{
					cnt += c.SyntaxEditor.MarkAll( text, options, expression, clearPrevious );
				}
			}

			return cnt;
		}

		/// <summary>
		/// Only the active heading's editor is asked; with none active, match is null and the
		/// result is false.
		/// </summary>
		public bool NeedReplaceCurrent( out System.Text.RegularExpressions.Match match )
		{
			Controls.ModernExpandHeading modernExpandHeading = _scriptPanels.GetActiveHeading();
			if ( modernExpandHeading != null )
			{
				return modernExpandHeading.SyntaxEditor.NeedReplaceCurrent( out match );
			}
			match = null;
			return false;
		}

		/// <summary>
		/// Returns false without an active heading; otherwise returns what the active editor's
		/// ReplaceCurrent reports.
		/// </summary>
		public bool ReplaceCurrent( string replaceWith, SearchOptions options, System.Text.RegularExpressions.Match match )
		{
			bool replaced = false;
			Controls.ModernExpandHeading modernExpandHeading = _scriptPanels.GetActiveHeading();
			if ( modernExpandHeading != null )
			{
				replaced = modernExpandHeading.SyntaxEditor.ReplaceCurrent( replaceWith, options, match );
			}
			return replaced;
		}

		public void StartIncrementalSearch()
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public void StartIncrementalSearch()" ) );
		}

		public void StartIncrementalSearch( bool backwardSearch )
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public void StartIncrementalSearch(bool backwardSearch)" ) );
		}

		public void FinishIncrementalSearch()
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public void FinishIncrementalSearch()" ) );
		}

		public bool IncrementalSearch( string key, bool deleteLast )
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool IncrementalSearch(string key, bool deleteLast)" ) );
			return false;
		}
		/// <summary>
		/// Gives an empty string when no heading is active.
		/// </summary>
		public string GetTextToSearchAtCursor()
		{
			Controls.ModernExpandHeading modernExpandHeading = _scriptPanels.GetActiveHeading();

			if ( modernExpandHeading != null )
			{
				return modernExpandHeading.SyntaxEditor.GetTextToSearchAtCursor();
			}
			return "";
		}

		public bool CanSearchSelection( out string selectedText )
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool CanSearchSelection(out string selectedText)" ) );
			selectedText = "";
			return false;
		}

		/// <summary>
		/// Does nothing under SilentSearch. Otherwise it asks, in the current language, whether to
		/// restart from the end (backward) or the beginning. On Yes it moves the caret of the
		/// chosen heading and runs Find again with the stored parameters.
		/// </summary>
		public void ShowNotFound( string caption )
		{
			if ( ( _searchOptions & SearchOptions.SilentSearch ) == 0 )
			{
				bool start = ( _searchOptions & SearchOptions.CycledSearch ) != 0 && FirstSearch;

				string wantToSearchAgain = Language.CurrentLanguage.GetString( sectionConst, "WantToSearchAgain", "The specified text was not found.\nDo you want to start search from the {0}?" );
				string from = ( _searchOptions & SearchOptions.BackwardSearch ) != 0 ? Language.CurrentLanguage.GetString( sectionConst, "endConst", "end" ) : Language.CurrentLanguage.GetString( sectionConst, "beginConst", "beginning" );

				string s = string.Format( wantToSearchAgain, from );

				if ( FrameworkFormFactory.Factory.ShowMessage( _scriptPanels, s, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk ) == DialogResult.Yes )
				{
					Controls.ModernExpandHeading modernExpandHeading;
					if ( ( _searchOptions & SearchOptions.BackwardSearch ) != 0 )
					{
						// EntireScope restarts inside the active heading and gives up without one;
						// otherwise the restart heading is the last one for backward search and
						// the first one for forward search.
						if ( ( _searchOptions & SearchOptions.EntireScope ) != 0 )
						{
							modernExpandHeading = _scriptPanels.GetActiveHeading();
							if ( modernExpandHeading == null )
							{
								return;
							}
						}
						else
						{
							modernExpandHeading = _scriptPanels.GetLastHeading();
						}
						// int.MaxValue for both line and column asks for the furthest position in
						// the editor, so the backward Find that follows starts at its end.
						modernExpandHeading.SyntaxEditor.Position = new Point( int.MaxValue, int.MaxValue );
					}
					else
					{
						if ( ( _searchOptions & SearchOptions.EntireScope ) != 0 )
						{
							modernExpandHeading = _scriptPanels.GetActiveHeading();
							if ( modernExpandHeading == null )
							{
								return;
							}
						}
						else
						{
							modernExpandHeading = _scriptPanels.GetFirstHeading();
						}

						// The origin (0, 0) starts the forward Find at the editor's first
						// character.
						modernExpandHeading.SyntaxEditor.Position = new Point( 0, 0 );
					}
					modernExpandHeading.Focus();
					Find( _searchText, _searchOptions, _searchExpression );
				}
			}
		}

		public bool InIncrementalSearch
		{
			get
			{
				Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool InIncrementalSearch" ) );
				return false;
			}
		}

		public string IncrementalSearchString
		{
			get
			{
				Logger.WriteWarning( string.Format( notImplementedTemplate, "public string IncrementalSearchString" ) );
				return null;
			}
		}

		public System.Drawing.Point SearchPos
		{
			get
			{
				Logger.WriteWarning( string.Format( notImplementedTemplate, "public System.Drawing.Point SearchPos::Get" ) );
				return Point.Empty;
			}
			set
			{
				Logger.WriteWarning( string.Format( notImplementedTemplate, "public System.Drawing.Point SearchPos::Set" ) );
			}
		}

		/// <summary>
		/// Shares the field that Find sets, so assigning it changes how FindNext, FindPrevious and
		/// ShowNotFound behave.
		/// </summary>
		public SearchOptions SearchOptions
		{
			get
			{
				return _searchOptions;
			}
			set
			{
				_searchOptions = value;
			}
		}

		/// <summary>
		/// Logs a warning and returns int.MinValue instead of a real length.
		/// </summary>
		public int SearchLen
		{
			get
			{
				Logger.WriteWarning( string.Format( notImplementedTemplate, "public int SearchLen::get" ) );
				return int.MinValue;
			}
		}

		/// <summary>
		/// Reads true when no heading is active, otherwise the active editor's flag; the setter
		/// only logs a warning and changes nothing.
		/// </summary>
		public bool FirstSearch
		{
			get
			{
				Controls.ModernExpandHeading h = _scriptPanels.GetActiveHeading();
				return h == null || h.SyntaxEditor.FirstSearch;
			}
			set
			{
				Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool FirstSearch::set" ) );
			}
		}

		public ISearchDialog SearchDialog
		{
			get
			{
				return _searchDialog;
			}
			set
			{
				_searchDialog = value;
			}
		}

		public IGotoLineDialog GotoLineDialog
		{
			get
			{
				Logger.WriteWarning( string.Format( notImplementedTemplate, "public VelneNo.Editor.Dialogs.IGotoLineDialog GotoLineDialog::get" ) );
				return null;
			}
			set
			{
				Logger.WriteWarning( string.Format( notImplementedTemplate, "public VelneNo.Editor.Dialogs.IGotoLineDialog GotoLineDialog::set" ) );
			}
		}

		#endregion

		#region ITextSearch Members

		/// <summary>
		/// Logs a warning, sets len to 0 and match to null, and leaves position unchanged.
		/// </summary>
		public bool Find( string s, SearchOptions options, System.Text.RegularExpressions.Regex expression, ref System.Drawing.Point position, out int len, out System.Text.RegularExpressions.Match match )
		{
			Logger.WriteWarning( string.Format( notImplementedTemplate, "public bool Find(string s, VelneNo.Editor.TextSource.SearchOptions options, System.Text.RegularExpressions.Regex expression, ref System.Drawing.Point position, out int len, out System.Text.RegularExpressions.Match match)" ) );
			len = 0;
			match = null;
			return false;
		}

		#endregion
	}
}
