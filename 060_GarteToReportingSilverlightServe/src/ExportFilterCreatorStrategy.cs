namespace GarteTo.Reporting.Silverlight.Server
{
    internal class ExportFilterCreatorStrategy
    {
        /// <summary>
        /// Format names match case-sensitively. An unknown or null format returns null, which
        /// callers must check. docId is used only by HTML.
        /// </summary>
        public static BaseExportFilterStrategy CreateExportFilter(string exportFormat, string docId)
        {
            switch (exportFormat)
            {
                case "excel": return new ExcelExportFilterStrategy();
                case "pdf": return new PdfExportFilterStrategy();
                case "html": return new HtmlExportFilterStrategy(docId);
                case "rtf": return new RtfExportFilterStrategy();
                case "xps": return new XpsExportFilterStrategy();
                case "xlsx": return new XlsxExportFilterStrategy();
                case "csv": return new Export.CsvExportFilterStrategy();
                default:
                    return null;
            }            
        }
    }
}
