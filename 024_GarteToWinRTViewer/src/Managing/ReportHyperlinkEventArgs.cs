/*
 * Event data for a hyperlink in a report, with a Handled flag that listeners can set.
 */
using System;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class ReportHyperlinkEventArgs : EventArgs
    {
        #region constructors

        /// <summary>
        /// The hyperlink is fixed here because its setter is private.
        /// </summary>
        public ReportHyperlinkEventArgs(string hyperlink)
        {
            this.Hyperlink = hyperlink;
        }

        #endregion

        #region public string Hyperlink { get; private set; }

        public string Hyperlink { get; private set; }

        #endregion

        #region public bool Handled { get; set; }

        /// <summary>
        /// Starts false; a listener sets it to mark the link as dealt with.
        /// </summary>
        public bool Handled
        {
            get;
            set;
        }

        #endregion
    }
}
