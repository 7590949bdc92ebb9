using System.Collections.Generic;
using GarteTo.Reporting.Export.Excel;

namespace GarteTo.Reporting.Silverlight.Server
{
    internal class ExcelExportFilterStrategy : BaseExportFilterStrategy
    {
        /// <summary>
        /// Excel download sent as an attachment with the Excel content type. The options are those
        /// of the Excel options dialog: em 1 puts the whole document on one sheet and 0 each page
        /// on its own, ac the accuracy, pb "True" or "False" for no page breaks.
        /// </summary>
        public ExcelExportFilterStrategy(Dictionary<string, string> exportOptions)
        {
            ExcelExportFilter filter = new ExcelExportFilter();
            if (exportOptions != null)
            {
                string value;
                float accuracy;
                bool withoutPageBreaks;
                if (exportOptions.TryGetValue("pr", out value))
                    filter.PagesRange = value;
                if (exportOptions.TryGetValue("em", out value))
                    filter.ExportMode = value == "1" ? ExportMode.OnSheet : ExportMode.SheetPerPage;
                if (exportOptions.TryGetValue("ac", out value) && float.TryParse(value, out accuracy))
                    filter.Accuracy = accuracy;
                if (exportOptions.TryGetValue("pb", out value) && bool.TryParse(value, out withoutPageBreaks))
                    filter.WithoutPageBreaks = withoutPageBreaks;
            }
            exportFilter = filter;
            contentType = "application/vnd.ms-excel";
        }
    }  
}
