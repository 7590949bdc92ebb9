/*
 * Carries a report hyperlink string to event handlers. The link is fixed at construction, and a
 * handler sets Handled to mark the link as dealt with.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class ReportHyperlinkEventArgs : EventArgs
    {
        public ReportHyperlinkEventArgs(string hyperlink)
        {
            Hyperlink = hyperlink;
        }

        public string Hyperlink { get; private set; }
        public bool Handled { get; set; }
    }
}
