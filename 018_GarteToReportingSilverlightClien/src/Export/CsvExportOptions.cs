/*
 * Holds CSV export settings, defaulting to a semicolon separator and an empty page range. It adds
 * the separator under the key "Separator" to the base dictionary, which already holds "Pages".
 */
using System.Collections.Generic;

namespace GarteTo.Reporting.Silverlight.Client.Export
{
    public class CsvExportOptions : ExportOptions
    {
        public string Separator { get; set; }

        public int? CodePage { get; set; }

            public CsvExportOptions()
            {
                Separator = ";";
                PagesRange = "";
            }

            public override Dictionary<string, object> GetOptionsDictionary()
            {
                Dictionary<string, object> result = base.GetOptionsDictionary();
                result.Add("Separator", Separator);
                return result;
            }
        }
    }
