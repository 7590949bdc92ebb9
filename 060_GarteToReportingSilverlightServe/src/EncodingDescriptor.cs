using System.Runtime.Serialization;

namespace GarteTo.Reporting.Silverlight.Server
{
    /// <summary>
    /// Describes one text encoding by code page. Both display names are carried, and the client
    /// chooses which one to show.
    /// </summary>
    [DataContract]
    public class EncodingDescriptor
    {
        [DataMember]
        public int CodePage { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string DefaultDisplayName { get; set; }

        [DataMember]
        public string DisplayName { get; set; }
    }
}
