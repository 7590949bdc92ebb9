/*
 * Groups a search's text, its direction and a flag for starting from the beginning.
 */
namespace GarteTo.ReportingServices.Viewer.Client.Model {
    using GarteTo.ReportingServices.Viewer.Client.ReportService;

    class SearchOptions {
        public string Text { get; set; }
        public SearchDirectionEnum Direction { get; set; }
        public bool FromBeginning { get; set; }
    }
}
