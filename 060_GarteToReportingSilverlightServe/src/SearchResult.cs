using System.Runtime.Serialization;

namespace GarteTo.Reporting.Silverlight.Server
{
    /// <summary>
    /// Where a search stopped: the page and control index of the hit and its rectangle on the
    /// page in pixels. The client sends it back as the start of the next search.
    /// </summary>
    [DataContract]
    public class SearchResult
    {
        [DataMember]
        public bool TextFound { get; set; }

        [DataMember]
        public int PageIndex { get; set; }

        [DataMember]
        public int ControlIndex { get; set; }

        [DataMember]
        public double X { get; set; }

        [DataMember]
        public double Y { get; set; }

        [DataMember]
        public double Width { get; set; }

        [DataMember]
        public double Height { get; set; }

        [DataMember]
        public bool OtherResultsOnCurrentPage { get; set; }
    }
}
