using System.Collections.Generic;
using System.Text;
using GarteTo.Reporting.Export.Csv;

namespace GarteTo.Reporting.Silverlight.Server.Export
{
    internal class CsvExportFilterStrategy : BaseExportFilterStrategy
    {
        /// <summary>
        /// CSV download sent as an attachment with content type application/csv. The options are
        /// those of the CSV options dialog: sep the separator, enc the code page of the text.
        /// </summary>
        public CsvExportFilterStrategy(Dictionary<string, string> exportOptions)
        {
            CsvExportFilter filter = new CsvExportFilter();
            if (exportOptions != null)
            {
                string value;
                int codePage;
                if (exportOptions.TryGetValue("pr", out value))
                    filter.PagesRange = value;
                if (exportOptions.TryGetValue("sep", out value) && !string.IsNullOrEmpty(value))
                    filter.Separator = value;
                if (exportOptions.TryGetValue("enc", out value) && int.TryParse(value, out codePage))
                    filter.Encoding = Encoding.GetEncoding(codePage);
            }
            exportFilter = filter;
            contentType = "application/csv";
        }
    }  
}
