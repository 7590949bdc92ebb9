using System.Collections.Generic;
using System.Runtime.Serialization;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.Silverlight.Server
{
    /// <summary>
    /// One page for the client: its XAML zipped into the entry "Data", and the images the page
    /// registered while it was exported, keyed by resource id.
    /// </summary>
    [DataContract]
    public class PageInfo
    {
        [DataMember]
        [XSerializable]
        public string DocumentId { get; set; }

        [DataMember]
        [XSerializable]
        public int PageNumber { get; set; }

        [DataMember]
        [XSerializable]
        public byte[] CompresedXamlPage { get; set; }

        [DataMember]
        [XSerializable]
        public Dictionary<string, byte[]> AdditionalResources { get; set; }
    }
}
