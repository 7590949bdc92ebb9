/*
 * A label paired with a typed value, parsed from the service's string ValidValue according to the
 * parameter type and culture.
 */
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client.Model
{
    public class StoredValidValue
    {
        public StoredValidValue()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves both properties null; this one parses item.Value
        /// and throws whatever ParseValue throws.
        /// </summary>
        public StoredValidValue(ValidValue item, string culture, StoredParameterType type)
        {
            Label = item.Label;
            Value = StoredReportParameter.ParseValue(item.Value, culture, type);
        }

        public string Label { get; set; }
        public object Value { get; set; }
    }
}
