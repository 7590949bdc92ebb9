/*
 * Data-contract description of a rendered document: page sizes, title, map tree text, thumbnail
 * size, bookmark map and margins. It can be serialized through DataContract members and also
 * through [Serializable].
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [Serializable]
    [DataContract]
    public class DocumentInfo
    {
        [DataMember]
        public SizeF[] PagesSizes { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Tree { get; set; }

        [DataMember]
        public ThumbnailSize ThumbnailSize { get; set; }

        [DataMember]
        public Dictionary<string, int> Bookmark { get; set; }

        [DataMember]
        public double MarginTop { get; set; }

        [DataMember]
        public double MarginBottom { get; set; }

        [DataMember]
        public double MarginLeft { get; set; }

        [DataMember]
        public double MarginRight { get; set; }
    }

}
