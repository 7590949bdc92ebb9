/*
 * Connects the shared search-and-replace interface to a ribbon search page. Execute copies the
 * search settings into the page's control, fills the find box from the selection or the word at
 * the cursor, and then displays the page. While the page is open, the toggle methods change both
 * the stored settings and the matching check boxes. When the control is disposed, DoClose writes
 * its options and its find and replace lists back into the settings. The settings and the regular
 * expression flags are static, so every instance shares them and each later Execute starts from
 * them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using GarteTo.Reporting.VelneNo.Editor;
using GarteTo.Reporting.VelneNo.Editor.Dialogs;
using GarteTo.Reporting.VelneNo.Editor.TextSource;
using GarteTo.Reporting.Designer.RibbonUI.Pages;

namespace GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search
{
    internal class SearchControlLogic : ISearchDialog {

        #region Private Static Properties

        /// <summary>
        /// Static, so options and history lists outlive any one page and carry over to the next
        /// Execute.
        /// </summary>
        private static ISearchSettings searchSettings = new SearchSettings();
        /// <summary>
        /// Remembered here so Execute can reapply them to a newly created control.
        /// </summary>
        private static bool regularExpressionsVisible = true;
        private static bool regularExpressionsEnabled = true;

        #endregion

        #region Private Properties

        private SearchPage _searchPage;

        #endregion

        #region SearchControlLogic

        public SearchControlLogic(SearchPage searchPage)
        {
            _searchPage = searchPage;
            // Disposal, not Close, is the point at which the control's state is saved back into
            // the settings.
            _searchPage.SearchControl.Disposed += new EventHandler(DoClose);
        }

        #endregion

        #region Private Support Methods

        /// <summary>
        /// Turns each combo box item into its string form. The target list is emptied first, so the
        /// history is replaced, not appended.
        /// </summary>
        private void CopyList(IList fromList, IList<string> toList) {
            toList.Clear();

            foreach (object value in fromList) {
                toList.Add(value.ToString());
            }
        }

        /// <summary>
        /// Loads the stored history strings into a combo box's items, replacing whatever was there.
        /// </summary>
        private void CopyList(IList<string> fromList, IList toList) {
            toList.Clear();

            foreach (string value in fromList) {
                toList.Add(value);
            }
        }

        /// <summary>
        /// Flips one option bit. For example, if CaseSensitive is set, the AND test is nonzero, so
        /// the bit is cleared; if it is unset, it is added.
        /// </summary>
        private void CheckOption(SearchOptions value) {
            if ((searchSettings.SearchOptions & value) == 0)
                searchSettings.SearchOptions |= value;
            else
                searchSettings.SearchOptions &= ~value;
        }

        #endregion

        #region Event Handlers

        private void DoClose(object Sender, EventArgs e) {

            if (_searchPage != null) {
                // The page has no check boxes for these options, so they are kept as they were.
                searchSettings.SearchOptions = _searchPage.SearchControl.Options | (searchSettings.SearchOptions &
                    (SearchOptions.FindTextAtCursor | SearchOptions.FindSelectedText | SearchOptions.CycledSearch | SearchOptions.SilentSearch));
                // These values are read back by the next Execute.
                searchSettings.ClearBookmarks = _searchPage.SearchControl.ClearBookmarks;
                searchSettings.OptionsVisible = _searchPage.SearchControl.OptionsVisible;
                CopyList(_searchPage.SearchControl.cbFindWhat.Items, searchSettings.SearchList);
                CopyList(_searchPage.SearchControl.cbReplaceWith.Items, searchSettings.ReplaceList);
            }

            // Clears the page's control reference, so the null checks in the other members treat
            // the page as closed.
            _searchPage.SearchControl = null;
        }

        #endregion

        #region Help Requested Event

        private event HelpEventHandler helpRequested;
        /// <summary>
        /// Re-raises help with this object as sender for anyone subscribed through HelpRequested.
        /// </summary>
        private void DoHelpEvent(object sender, HelpEventArgs e) {
            if (helpRequested != null) helpRequested(this, e);
        }

        #endregion

        #region ISearchDialog Members

        /// <summary>
        /// An empty hook that the Visible setter calls after a real change. Subclasses may override
        /// it.
        /// </summary>
        protected virtual void OnVisibleChanged() {
            return;
        }


        /// <summary>
        /// Same as the four-argument form with no owner window.
        /// </summary>
        public virtual DialogResult Execute(ISearch search, bool isModal, bool isReplace) {
            return Execute(search, isModal, isReplace, null);
        }

        public virtual DialogResult Execute(ISearch search, bool isModal, bool isReplace, IWin32Window owner) {
            string selectedText = string.Empty;
            // A selection counts only if the search allows it and it is not whitespace alone.
            bool selectionAvailible = search.CanSearchSelection(out selectedText) && selectedText.Trim() != string.Empty;
            // True when StringItem.Split yields at most one piece. Only then is the selection used
            // as the search text.
            bool oneStringSelected = selectionAvailible && StringItem.Split(selectedText).Length <= 1;

            // The settings are pushed into the control before any text is filled in.
            SearchOptions options = searchSettings.SearchOptions;
            _searchPage.SearchControl.Options = options;
            _searchPage.SearchControl.OptionsVisible = searchSettings.OptionsVisible;
            ShowRegularExpressions(regularExpressionsVisible);
            EnableRegularExpressions(regularExpressionsEnabled);

            // Restores the find and replace histories that DoClose saved.
            CopyList(searchSettings.SearchList, _searchPage.SearchControl.cbFindWhat.Items);
            CopyList(searchSettings.ReplaceList, _searchPage.SearchControl.cbReplaceWith.Items);

            if (selectionAvailible) {
                // If the selection is used, it replaces the find text. Otherwise it is cleared,
                // which lets the cursor fallback below run.
                selectedText = selectedText.Trim();
                if (oneStringSelected && (searchSettings.SearchOptions & SearchOptions.FindSelectedText) != 0) {
                    if (selectedText != string.Empty)
                        _searchPage.SearchControl.cbFindWhat.Text = selectedText;
                }
                else selectedText = string.Empty;
            }

            // Used only when no selection text was taken and FindTextAtCursor is on. A blank
            // result leaves the find box as it was.
            if ((searchSettings.SearchOptions & SearchOptions.FindTextAtCursor) != 0 && selectedText == string.Empty) {
                selectedText = search.GetTextToSearchAtCursor().Trim();
                if (selectedText != string.Empty)
                    _searchPage.SearchControl.cbFindWhat.Text = selectedText;
            }

            // Search, IsReplace and SelectionEnabled are all set before Init runs.
            _searchPage.SearchControl.Search = search;
            _searchPage.SearchControl.IsReplace = isReplace;
            _searchPage.SearchControl.SelectionEnabled = selectionAvailible;
            _searchPage.SearchControl.Init(); 

            // When the owner is a Form, pressing Enter in it triggers Find Next.
            if (owner is Form) {
                Form f = owner as Form;
                f.AcceptButton = _searchPage.SearchControl.btFindNext;
            }

            _searchPage.DisplayPage();

            // Returns at once after showing the page and does not wait for a dialog result.
            return DialogResult.None;
        }

        /// <summary>
        /// Detaches the control only if it still refers to this same search.
        /// </summary>
        public virtual void DoneSearch(ISearch search) {
            if (_searchPage.SearchControl != null && _searchPage.SearchControl.Search == search) {
                _searchPage.SearchControl.Search = null;
            }
        }

        /// <summary>
        /// Moves the control out of the way when rect overlaps it. For example, with rect.Bottom
        /// 500, a control height of 200 and a working area height of 1000, 700 is under 1000, so
        /// Top becomes 500. Otherwise the control goes above rect, but Top never goes below 0. Left
        /// and right are handled the same way.
        /// </summary>
        public virtual void EnsureVisible(Rectangle rect) {
            if (_searchPage.SearchControl != null) {
                Rectangle intercepted = rect;
                intercepted.Intersect(_searchPage.SearchControl.Bounds);

                if (!intercepted.IsEmpty) {
                    if ((rect.Bottom + _searchPage.SearchControl.Height) < SystemInformation.WorkingArea.Height) _searchPage.SearchControl.Top = rect.Bottom;
                    else _searchPage.SearchControl.Top = Math.Max(rect.Top - _searchPage.SearchControl.Height, 0);

                    if ((rect.Right + _searchPage.SearchControl.Width) < SystemInformation.WorkingArea.Width) _searchPage.SearchControl.Left = rect.Right;
                    else _searchPage.SearchControl.Left = Math.Max(rect.Left - _searchPage.SearchControl.Width, 0);
                }
            }
        }

        /// <summary>
        /// Each toggle flips the stored option and then inverts the matching check box, if a
        /// control exists.
        /// </summary>
        public virtual void ToggleHiddenText() {
            CheckOption(SearchOptions.SearchHiddenText);
            if (_searchPage.SearchControl != null)
                _searchPage.SearchControl.chbSearchHiddenText.Checked = !_searchPage.SearchControl.chbSearchHiddenText.Checked;
        }

        public virtual void ToggleMatchCase() {
            CheckOption(SearchOptions.CaseSensitive);
            if (_searchPage.SearchControl != null)
                _searchPage.SearchControl.chbMatchCase.Checked = !_searchPage.SearchControl.chbMatchCase.Checked;
        }

        public virtual void ToggleRegularExpressions() {
            CheckOption(SearchOptions.RegularExpressions);
            if (_searchPage.SearchControl != null)
                _searchPage.SearchControl.chbUseRegularExpressions.Checked = !_searchPage.SearchControl.chbUseRegularExpressions.Checked;
        }

        /// <summary>
        /// The value is stored even without a control, so the next Execute applies it.
        /// </summary>
        public void EnableRegularExpressions(bool enable) {
            regularExpressionsEnabled = enable;
            if (_searchPage.SearchControl != null)
                _searchPage.SearchControl.chbUseRegularExpressions.Enabled = enable;
        }

        public void ShowRegularExpressions(bool show) {
            regularExpressionsVisible = show;
            if (_searchPage.SearchControl != null)
                _searchPage.SearchControl.chbUseRegularExpressions.Visible = show;
        }

        public virtual void ToggleSearchUp() {
            CheckOption(SearchOptions.BackwardSearch);
            if (_searchPage.SearchControl != null)
                _searchPage.SearchControl.chbSearchUp.Checked = !_searchPage.SearchControl.chbSearchUp.Checked;
        }

        public void TogglePromptOnReplace() {
            CheckOption(SearchOptions.PromptOnReplace);
            if (_searchPage.SearchControl != null)
                _searchPage.SearchControl.chbPromptOnReplace.Checked = !_searchPage.SearchControl.chbPromptOnReplace.Checked;
        }

        public virtual void ToggleWholeWord() {
            CheckOption(SearchOptions.WholeWordsOnly);
            if (_searchPage.SearchControl != null)
                _searchPage.SearchControl.chbMatchWholeWord.Checked = !_searchPage.SearchControl.chbMatchWholeWord.Checked;
        }

        #endregion

        #region ISearchDialog Properties

        /// <summary>
        /// Reports false when no control is attached.
        /// </summary>
        public bool Visible {
            get {
                return _searchPage.SearchControl != null && _searchPage.SearchControl.Visible;
            }

            set {
                // OnVisibleChanged runs only when the value really changes.
                if (_searchPage.SearchControl != null && _searchPage.SearchControl.Visible != value) {
                    _searchPage.SearchControl.Visible = value;
                    OnVisibleChanged();
                }
            }
        }

        /// <summary>
        /// Always reports no owner, and the setter ignores what it is given.
        /// </summary>
        public Form OwnerForm {
            get {
                return null;
            }

            set {
                return;
            }
        }

        public virtual ISearchSettings SearchSettings {
            get {
                return searchSettings;
            }
        }

        #endregion

        #region ISearchDialog Events

        public virtual event HelpEventHandler HelpRequested {
            add { helpRequested += value; }

            remove { helpRequested -= value; }
        }


        /// <summary>
        /// Only hides the page. The settings are saved when the control is disposed, not here.
        /// </summary>
        public void Close() {
            ((Control)_searchPage).Hide();
        }

        #endregion
    }
}
