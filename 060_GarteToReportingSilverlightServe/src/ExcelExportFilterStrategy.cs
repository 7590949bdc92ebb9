using GarteTo.Reporting.Export.Excel;

namespace GarteTo.Reporting.Silverlight.Server
{
    internal class ExcelExportFilterStrategy : BaseExportFilterStrategy
    {
        /// <summary>
        /// Excel download sent as an attachment with the Excel content type.
        /// </summary>
        public ExcelExportFilterStrategy()
        {
            exportFilter = new ExcelExportFilter();
            contentType = "application/vnd.ms-excel";
        }
    }  
}
