/*
 * Holds one search request: the text to find, the direction to move in, and whether to restart
 * from the document's beginning.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using GarteTo.Reporting.Silverlight.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.Client.Model
{
    internal class SearchOptions
    {
        public string Text { get; set; }
        public SearchDirection Direction { get; set; }
        public bool FromBeginning { get; set; }
    }
}
