using System.Collections.Generic;

namespace GarteTo.Reporting.Silverlight.Server
{
    internal class ExportFilterCreatorStrategy
    {
        /// <summary>
        /// Format names match case-sensitively. An unknown or null format returns null, which
        /// callers must check. docId is used only by HTML, the options (the REST exports' query
        /// keys, or null) by PDF, Excel, XLSX and CSV.
        /// </summary>
        public static BaseExportFilterStrategy CreateExportFilter(string exportFormat, string docId, Dictionary<string, string> exportOptions)
        {
            switch (exportFormat)
            {
                case "excel": return new ExcelExportFilterStrategy(exportOptions);
                case "pdf": return new PdfExportFilterStrategy(exportOptions);
                case "html": return new HtmlExportFilterStrategy(docId);
                case "rtf": return new RtfExportFilterStrategy();
                case "xps": return new XpsExportFilterStrategy();
                case "xlsx": return new XlsxExportFilterStrategy(exportOptions);
                case "csv": return new Export.CsvExportFilterStrategy(exportOptions);
                default:
                    return null;
            }            
        }
    }
}
