using System;

#if SILVERLIGHT
namespace GarteTo.ReportingServices.Viewer.Client
#else
namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    /// <summary>The class that contains dats about report hyperlink event arguments</summary>
    public class ReportHyperlinkEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the ReportHyperlinkEventArgs class</summary>
        /// <param name="hyperlink">Hyperlink string</param>
        public ReportHyperlinkEventArgs(string hyperlink)
        {
            // Set only here, because the setter is private.
            Hyperlink = hyperlink;
        }

        /// <summary>Gets or sets string value of the hyperlink</summary>
        public string Hyperlink { get; private set; }

        /// <summary>Gets or sets value that indicates that value is already handled by application and RVLWPF will not process it.</summary>
        public bool Handled { get; set; }
    }
}
