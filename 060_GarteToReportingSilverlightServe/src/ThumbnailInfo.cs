/*
 * Data contract returned by the thumbnail operations, carrying the image bytes and their page
 * number.
 */
using System.Runtime.Serialization;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Silverlight.Server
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
