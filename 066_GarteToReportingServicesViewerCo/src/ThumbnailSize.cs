using System;
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Size in pixels of the page thumbnails the service renders.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ThumbnailSize
    {
        /// <summary>
        /// Creates a thumbnail size.
        /// </summary>
        public ThumbnailSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        [DataMember]
        public int Width { get; set; }

        [DataMember]
        public int Height { get; set; }
    }
}
