using System.Runtime.Serialization;

namespace GarteTo.Reporting.Silverlight.Server
{
    /// <summary>
    /// A search request: the text, the direction, and the last hit to go on from (null to start
    /// at the first or last page).
    /// </summary>
    [DataContract]
    public class FindOptions
    {
        [DataMember]
        public SearchDirection Direction { get; set; }

        [DataMember]
        public string FindText { get; set; }

        [DataMember]
        public SearchResult StartLocation { get; set; }
    }
}
