using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace GarteTo.Reporting.Export.Graph
{
    /// <summary>
    /// Exports the pages of a report to TIFF image files.
    /// </summary>
	[ToolboxBitmap(typeof(TiffExportFilter))]
    public class TiffExportFilter : BitmapImageExportFilter
    {
        /// <summary>
        /// Tiff-image mime-type
        /// </summary>
        private const string TiffMimeType = "image/tiff";

        /// <summary>
        /// Initializes a new instance of the <see cref="TiffExportFilter"></see> class.
        /// </summary>
        public TiffExportFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TiffExportFilter"></see> class.
        /// </summary>
        /// <param name="container">An enclosing container.</param>
        public TiffExportFilter(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Gets a mime type of the exported file.
        /// </summary>
        public override string MimeType
        {
            get { return TiffMimeType; }
        }

        /// <summary>
        /// Gets the image format for the export.
        /// </summary>
        protected override ImageFormat GetImageFormat()
        {
            return ImageFormat.Tiff;
        }

        /// <summary>
        /// Gets the factory of the Tiff filters.
        /// </summary>
        public override ExportFilterFactory GetFactory()
        {
            return TiffExportFilterFactory.Factory;
        }
    }
}
