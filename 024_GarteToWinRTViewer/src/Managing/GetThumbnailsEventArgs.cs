/*
 * Event data naming the page number that thumbnails are requested for.
 */
using System;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class GetThumbnailsEventArgs : EventArgs
    {     
        #region public int PageNumber { get; set; }

        public int PageNumber
        {
            get;
            set;
        }

        #endregion
    }
}
