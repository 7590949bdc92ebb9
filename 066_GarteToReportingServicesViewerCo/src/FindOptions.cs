/*
 * Data-contract search request: the text, its direction, the location to start from, and whether
 * to start from the beginning instead. As a struct, any unset member takes its default value.
 */
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [DataContract]
    public struct FindOptions
    {
        [DataMember]
        public SearchDirectionEnum Direction { get; set; }

        [DataMember]
        public string FindText { get; set; }

        [DataMember]
        public SearchResult StartLocation { get; set; }

        [DataMember]
        public bool FromBegining { get; set; }
    }
}
