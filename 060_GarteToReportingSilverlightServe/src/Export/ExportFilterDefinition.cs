/*
 * Data contract that pairs an export filter's internal name with the name shown to users. The
 * serializer does not run the constructor, so the properties need setters.
 */
using System.Runtime.Serialization;

namespace GarteTo.Reporting.Silverlight.Server.Export
{
    [DataContract]
    public class ExportFilterDefinition
    {
        public ExportFilterDefinition(string filterName, string displayName)
        {
            FilterName = filterName;
            DisplayName = displayName;
        }

        [DataMember]
        public string FilterName { get; set; }

        [DataMember]
        public string DisplayName { get; set; }
    }
}
