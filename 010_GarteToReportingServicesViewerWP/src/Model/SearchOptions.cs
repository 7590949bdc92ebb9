/*
 * Holds a search request: the text, the direction, and whether to start from the document's
 * beginning.
 */
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF.Model
{
    internal class SearchOptions
    {
        public string Text { get; set; }
        public SearchDirectionEnum Direction { get; set; }
        public bool FromBeginning { get; set; }
    }
}
