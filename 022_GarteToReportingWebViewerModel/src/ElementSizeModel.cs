using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing the page size in points.
    /// </summary>
    [DataContract(Name = "ElementSizeModel")]
    public class ElementSizeModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElementSizeModel"/> class using the specified sizes.
        /// </summary>
        /// <param name="width">The width in points.</param>
        /// <param name="height">The height in points.</param>
        public ElementSizeModel(float width, float height)
        {
            // Sizes are stored as floats in points and are not range-checked.
            // DataContractSerializer creates contract objects without running a constructor, so
            // the lack of a parameterless one does not block deserialization.
            Width = width;
            Height = height;
        }
        /// <summary>
        /// Gets or sets the width of the page.
        /// </summary>
        /// <value>
        /// The width of the page in points.
        /// </value>
        [DataMember(Name = "Width", IsRequired = true, Order = 0)]
        public float Width { get; set; }

        /// <summary>
        /// Gets or sets the height of the page.
        /// </summary>
        /// <value>
        /// The height of the page in points.
        /// </value>
        [DataMember(Name = "Height", IsRequired = true, Order = 1)]
        public float Height { get; set; }
    }
}
