/*
 * Builds an XLSX export strategy by copying request options with long key names into a new OpenXML
 * ExcelExportFilter, which the base class then runs during export.
 */
using System;
using System.Collections.Generic;
using GarteTo.Reporting.Export.OpenXML;
using GarteTo.Reporting.Export.Tracing;

namespace GarteTo.Reporting.WebViewer.Server
{
    /// <summary>
    /// Xlsx export filter.
    /// </summary>
    internal class XlsxExportFilterStrategy : BaseExportFilterStrategy
    {
        /// <summary>
        /// Create a new instance of this export filter
        /// </summary>
        /// <param name="exportOptions">Export options of the filter.</param>
        public XlsxExportFilterStrategy(Dictionary<string, string> exportOptions)
        {
            var filter = new ExcelExportFilter();
            if (exportOptions != null && exportOptions.Count > 0)
            {
                if (exportOptions.ContainsKey("splitSettings"))
                {
                    string splitSettings = exportOptions["splitSettings"];
                    // The number is cast to SheetSplittingOptions; it is not parsed with TryParse,
                    // so non-numeric text throws FormatException.
                    filter.SplitSettings = (SheetSplittingOptions)Convert.ToInt32(splitSettings);
                }
                // For this flag and exportAsData, only the exact text "1" sets it; any other value
                // clears it.
                if (exportOptions.ContainsKey("exportWithoutPageDelimiters"))
                    filter.ExportWithoutPageDelimeters = exportOptions["exportWithoutPageDelimiters"].Equals("1");
                if (exportOptions.ContainsKey("exportAsData"))
                    filter.ExportAsData = exportOptions["exportAsData"].Equals("1");
                if (exportOptions.ContainsKey("pictureQuality"))
                {
                    // Parsed values are applied only when parsing succeeds, so unparsable text
                    // keeps the filter's own picture quality and resolution.
                    int pictureQuality = 100;
                    if (int.TryParse(exportOptions["pictureQuality"], out pictureQuality))
                        filter.PictureQuality = pictureQuality;
                }
                if (exportOptions.ContainsKey("resolution"))
                {
                    int resolution = 100;
                    if (int.TryParse(exportOptions["resolution"], out resolution))
                        filter.Resolution = resolution;
                }
                // Whenever any option is given, a missing "pagesRange" sets the range to an empty
                // string.
                filter.PagesRange = exportOptions.ContainsKey("pagesRange") ? exportOptions["pagesRange"] : string.Empty;
            }
            this.exportFilter = filter;
        }
    }
}
