using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace GarteTo.Reporting.Export.Graph
{
    /// <summary>
    /// Exports the pages of a report to JPEG image files.
    /// </summary>
	[ToolboxBitmap(typeof(JpgExportFilter))]
    public class JpgExportFilter : BitmapImageExportFilter
    {
        /// <summary>
        /// Jpg-image mime-type
        /// </summary>
        private const string JpgMimeType = "image/jpeg";

        /// <summary>
        /// Initializes a new instance of the <see cref="JpgExportFilter"></see> class.
        /// </summary>
        public JpgExportFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JpgExportFilter"></see> class.
        /// </summary>
        /// <param name="container">An enclosing container.</param>
        public JpgExportFilter(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Gets a mime type of the exported file.
        /// </summary>
        public override string MimeType
        {
            get { return JpgMimeType; }
        }

        /// <summary>
        /// Gets the image format for the export.
        /// </summary>
        protected override ImageFormat GetImageFormat()
        {
            return ImageFormat.Jpeg;
        }

        /// <summary>
        /// Gets the factory of the Jpg filters.
        /// </summary>
        public override ExportFilterFactory GetFactory()
        {
            return JpgExportFilterFactory.Factory;
        }
    }
}
