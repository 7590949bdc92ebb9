/*
 * Event data holding the search result from before a search and the result after it completes.
 */
using System;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class SearchCompletedEventArgs : EventArgs
    {
        #region public SearchResult OldSearchResult { get; set; }

        public SearchResult OldSearchResult
        {
            get;
            set;
        }

        #endregion

        #region public SearchResult NewSearchResult { get; set; }

        /// <summary>
        /// Both results are plain settable values; nothing here checks that they differ.
        /// </summary>
        public SearchResult NewSearchResult
        {
            get;
            set;
        }

        #endregion
    }
}
