/*
 * Builds an Excel export strategy by applying the request's short option keys to a new
 * ExcelExportFilter, which the base class then runs during export.
 */
using System.Collections.Generic;
using GarteTo.Reporting.Export.Excel;

namespace GarteTo.Reporting.WebViewer.Server
{
    /// <summary>
    /// Excel export filter.
    /// </summary>
    internal class ExcelExportFilterStrategy : BaseExportFilterStrategy
    {
        /// <summary>
        /// Create a new instance of this export filter
        /// </summary>
        /// <param name="exportOptions">Export options of the filter.</param>
        public ExcelExportFilterStrategy(Dictionary<string, string> exportOptions)
        {
            var filter = new ExcelExportFilter();
            if (exportOptions != null && exportOptions.Count > 0)
            {
                if (exportOptions.ContainsKey("ac"))
                {
                    // The accuracy is set only when the text parses, so an unparsable "ac" leaves
                    // the filter's own accuracy in place.
                    float accuracy = filter.Accuracy;
                    if (float.TryParse(exportOptions["ac"], out accuracy))
                        filter.Accuracy = accuracy;
                }
                if (exportOptions.ContainsKey("pb"))
                {
                    bool withoutPageBreaks = false;
                    if (bool.TryParse(exportOptions["pb"] ?? "", out withoutPageBreaks))
                        filter.WithoutPageBreaks = withoutPageBreaks;
                }
                // This runs whenever any option is present, so a missing "pr" sets the range to an
                // empty string.
                filter.PagesRange = exportOptions.ContainsKey("pr") ? exportOptions["pr"] : string.Empty;
                if (exportOptions.ContainsKey("em"))
                {
                    // Only the exact text "1" selects data export; any other value of "em" sets
                    // the default mode.
                    filter.ExportMode = exportOptions["em"].Equals("1") ? ExportMode.ExportAsData : ExportMode.Default;
                }
            }
            this.exportFilter = filter;
        }
    }
}
