/*
 * Carries one page thumbnail as raw image bytes with its page number, serializable through
 * DataContract.
 */
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [DataContract]
    public class ThumbnailInfo
    {
        [DataMember]
        public byte[] ThumbnailImage { get; set; }

        [DataMember]
        public int PageNumber { get; set; }
    }
}
