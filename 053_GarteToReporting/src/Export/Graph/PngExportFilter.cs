using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace GarteTo.Reporting.Export.Graph
{
    /// <summary>
    /// Exports a <see cref="GarteTo.Reporting.DOM.BaseReport"></see> instance to a PNG image file.
    /// </summary>
	[ToolboxBitmap(typeof(PngExportFilter))]
    public class PngExportFilter : BitmapImageExportFilter
    {
        /// <summary>
        /// Png-image mime-type
        /// </summary>
        private const string PngMimeType = "image/png";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PngExportFilter"></see> class.
        /// </summary>
        public PngExportFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PngExportFilter"></see> class.
        /// </summary>
        /// <param name="container">An enclosing container.</param>
        public PngExportFilter(IContainer container)
        {
            // Passing a null container throws here, because Add is called on it without a check.
            container.Add(this);
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets a mime type of the exported file.
        /// </summary>
        /// <value>Image file mime type.</value>
        public override string MimeType
        {
            get
            {
                // Must agree with the format from GetImageFormat, since the saved bytes are PNG
                // whatever the file is called.
                return PngMimeType;
            }
        }
        #endregion

        /// <summary>
        /// Gets the image format for the export.
        /// </summary>
        /// <returns>An <see cref="System.Drawing.Imaging.ImageFormat"></see> value.</returns>
        protected override ImageFormat GetImageFormat()
        {
            // The base class is expected to save the rendered bitmap in this format, so changing
            // it alters the bytes written but not MimeType.
            return ImageFormat.Png;
        }
        /// <summary>
        /// Creates a factory to generate the export filters of the dedicated type.
        /// </summary>
        /// <returns>A <see cref="PngExportFilterFactory"></see> instance.</returns>
        public override ExportFilterFactory GetFactory()
        {
            // Returns the shared factory rather than a new one, so every PNG filter reports the
            // same factory instance.
            return PngExportFilterFactory.Factory;
        }
    }
}
