using System.Runtime.Serialization;

namespace GarteTo.Reporting.Silverlight.Server.Cache
{
    /// <summary>
    /// The size in pixels that page thumbnails are fitted into.
    /// </summary>
    [DataContract]
    public class ThumbnailSize
    {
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
