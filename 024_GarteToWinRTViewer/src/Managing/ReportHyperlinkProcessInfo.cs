/*
 * Holds a hyperlink and a Handled flag with the same shape as ReportHyperlinkEventArgs, but as a
 * plain class rather than EventArgs.
 */
namespace GarteTo.WinRT.Viewer.Managing
{
    public class ReportHyperlinkProcessInfo
    {
        #region constructors

        /// <summary>
        /// Hyperlink can be set only here; Handled stays false until a caller changes it.
        /// </summary>
        public ReportHyperlinkProcessInfo(string hyperlink)
        {
            this.Hyperlink = hyperlink;
        }

        #endregion

        #region public string Hyperlink { get; private set; }

        public string Hyperlink { get; private set; }

        #endregion

        #region public bool Handled { get; set; }

        public bool Handled { get; set; }

        #endregion      
    }
}
