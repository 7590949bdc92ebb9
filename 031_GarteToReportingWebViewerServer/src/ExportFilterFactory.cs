/*
 * Maps a lower-case export format name to its export strategy and falls back to registered custom
 * filters for any other name.
 */
using System;

using GarteTo.Reporting.Export;
using System.Collections.Generic;
using GarteTo.Reporting.WebViewer.Model;

namespace GarteTo.Reporting.WebViewer.Server
{
    using GarteTo.Reporting.WebViewer.Server.Export.Html;

    /// <summary>
    /// Class - factory of export filters.
    /// </summary>
    internal class ExportFilterFactory
    {
        /// <summary>
        /// Create export filter, corresponding the export format.
        /// </summary>
        /// <param name="serviceProvider"></param>
        /// <param name="exportFormat"></param>
        /// <param name="docId"></param>
        /// <param name="exportOptions"></param>
        /// <returns></returns>
        public static BaseExportFilterStrategy CreateExportFilter(
            IServiceProvider serviceProvider, string exportFormat, string docId, Dictionary<string, string> exportOptions)
        {
            // Matching here is case-sensitive: "PDF" misses these cases and goes to the custom
            // lookup, which compares formats case-insensitively.
            switch (exportFormat)
            {
                case "excel":
                    return new ExcelExportFilterStrategy(exportOptions);
                case "pdf":
                    return new Server.PdfExportFilterStrategy(exportOptions);
                case "html":
                    // Only HTML export takes the document id and the service provider, which it
                    // passes on to its rendering context.
                    return new HtmlExportFilterStrategy(docId, serviceProvider);
                case "rtf":
                    // RTF and XPS take no options from the request.
                    return new RtfExportFilterStrategy();
                case "xps":
                    return new XpsExportFilterStrategy();
                case "xlsx":
                    return new XlsxExportFilterStrategy(exportOptions);
                default:
                    // Returns null when no registered factory supports the format.
                    return CustomExportFilterStrategy.CreateAdditionalFilter(exportFormat);
            }
        }
    }

}
