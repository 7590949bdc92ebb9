using System.Runtime.Serialization;

// The Silverlight viewer (018) compiles this contract too, in its service client's namespace.
#if SILVERLIGHT
namespace GarteTo.Reporting.Silverlight.Client.ReportService
#else
namespace GarteTo.Reporting.Silverlight.Server
#endif
{
    /// <summary>
    /// Describes one text encoding by code page. Both display names are carried, and the client
    /// chooses which one to show.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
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
