/*
 * Data-contract description of an export format: its filter name, the name shown to users and its
 * picture as raw bytes. All three are set by the constructor and serialized as members.
 */
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [DataContract]
    public class ExportFilter
    {
        public ExportFilter(string exportFilterName, string displayName, byte[] picture)
        {
            ExportFilterName = exportFilterName;
            DisplayName = displayName;
            Picture = picture;
        }

        [DataMember]
        public string ExportFilterName { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public byte[] Picture { get; set; }
    }
}
