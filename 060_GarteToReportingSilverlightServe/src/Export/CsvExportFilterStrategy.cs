using GarteTo.Reporting.Export.Csv;

namespace GarteTo.Reporting.Silverlight.Server.Export
{
    internal class CsvExportFilterStrategy : BaseExportFilterStrategy
    {
        /// <summary>
        /// CSV download sent as an attachment with content type application/csv.
        /// </summary>
        public CsvExportFilterStrategy()
        {
            exportFilter = new CsvExportFilter();
            contentType = "application/csv";
        }
    }  
}
