using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// A model representing the miniatures size.
    /// </summary>
    [DataContract(Name = "ThumbnailSizeModel")]
    public class ThumbnailSizeModel
    {
        /// <summary>
        /// Empty constructor.
        /// </summary>
        public ThumbnailSizeModel()
        {

        }
        /// <summary>
        /// Constructor wiith size parameters.
        /// </summary>
        /// <param name="width">width.</param>
        /// <param name="height">height.</param>
        public ThumbnailSizeModel(int width, int height)
        {
            // Values are not checked here. Request validation rejects a width or height below 1.
            Width = width;
            Height = height;
        }
		/// <summary>
		/// Gets or sets the width of the thumbnail.
		/// </summary>
		[DataMember(Name = "Width", IsRequired = true, Order = 0)]
		public int Width { get; set; }
        /// <summary>
        /// Gets or sets the height of the thumbnail.
        /// </summary>
        [DataMember(Name = "Height", IsRequired = true, Order = 0)]
        public int Height { get; set; }
    }
}
