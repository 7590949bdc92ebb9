/*
 * A valid value with a parameter name attached. It can convert itself back into the service's
 * ReportParameterValue, with its typed Value formatted as a string in the given culture.
 */
using System;
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client.Model
{
    public class StoredReportParameterValue : StoredValidValue
    {
        public string Name { get; set; }

        public ReportParameterValue ConvertToReportParameterValue(string culture)
        {
            return new ReportParameterValue
                   {
                       Label = Label,
                       Name = Name,
                       Value = ConvertToString(Value, culture)
                   };
        }

        /// <summary>
        /// Formats with the same cached culture that ParseValue uses, so parsing is reversed; for
        /// example, 1.5f under de-DE becomes "1,5". Null stays null.
        /// </summary>
        string ConvertToString(object value, string culture)
        {
            if (value == null)
            {
                return null;
            }
            
            return System.Convert.ToString(value, StoredReportParameter.GetCulture(culture));
        }
    }
}
