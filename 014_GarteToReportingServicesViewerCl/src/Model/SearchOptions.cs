/*
 * Holds a search request: the text, the direction and the FromBeginning flag.
 */
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client.Model
{
    internal class SearchOptions
    {
        public string Text { get; set; }
        public SearchDirectionEnum Direction { get; set; }
        public bool FromBeginning { get; set; }
    }
}
