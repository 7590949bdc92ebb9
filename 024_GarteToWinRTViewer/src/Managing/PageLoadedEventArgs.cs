/*
 * Event data for a loaded page: the Document it belongs to and its page number.
 */
using System;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class PageLoadedEventArgs : EventArgs
    {
        #region public Document Document { get; set; }

        public Document Document
        {
            get;
            set;
        }

        #endregion

        #region public int PageNumber { get; set; }

        /// <summary>
        /// No range is checked here; the value is stored as given.
        /// </summary>
        public int PageNumber
        {
            get;
            set;
        }

        #endregion
    }
}
