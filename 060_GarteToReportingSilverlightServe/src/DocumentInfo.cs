/*
 * Data contract describing a cached report for the client: the page sizes, the title, the bookmark
 * tree as text and the thumbnail size. PagesSizes is internal but is a DataMember, so it is
 * serialized with the public members.
 */
using System.Drawing;
using System.Runtime.Serialization;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Silverlight.Server.Cache;

namespace GarteTo.Reporting.Silverlight.Server
{
    [DataContract]
    public class DocumentInfo
    {        
        [DataMember]
        internal SizeF[] PagesSizes
        {
          get; set;
        }

        [DataMember]
        public string Title
        {
            get;
            set;
        }


        [DataMember]
        public string Tree
        {
           get; set;
        }

        [DataMember]
        public ThumbnailSize ThumbnailSize
        {
            get; set;
        }
    }
}
