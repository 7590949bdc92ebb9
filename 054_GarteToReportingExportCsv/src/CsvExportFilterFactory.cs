/*
 * Hands out one lazily created shared factory whose CreateFilter builds a fresh CsvExportFilter on
 * each call, preset to semicolon separators without alignment.
 */
namespace GarteTo.Reporting.Export.Csv
{
    /// <summary>
    /// Реализация фабрики для CSV фильтра.
    /// </summary>
    public class CsvExportFilterFactory : ExportFilterFactory
    {
        private static CsvExportFilterFactory factory;
        public static CsvExportFilterFactory Factory
        {
            get
            {
                // Created on first access and reused by every later call.
                if (factory == null)
                {
                    factory = new CsvExportFilterFactory();
                }
                return factory;
            }
        }

        public override ExportFilter CreateFilter()
        {
            CsvExportFilter csv = new CsvExportFilter();
            csv.IsAlign = false;
            // Each call returns a new filter, so changing Separator or IsAlign on one leaves other
            // filters unaffected.
            csv.Separator = ";";
            return csv;
        }

        public override string GetFilterFormat()
        {
           return "Csv";
        }

        public override string GetFilterFileExtension()
        {
            return "csv";
        }
    }
}
