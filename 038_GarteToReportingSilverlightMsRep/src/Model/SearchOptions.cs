/*
 * Holds one search request: the text to find, which way to search, and whether to start from the
 * beginning.
 */
using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client.Model
{
    internal class SearchOptions
    {
        #region Public Properties
        public string Text { get; set; }

        public SearchDirectionEnum Direction { get; set; }

        public bool FromBeginning { get; set; }
        #endregion
    }
}
