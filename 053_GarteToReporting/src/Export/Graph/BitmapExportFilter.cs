using System.Drawing.Imaging;
using GarteTo.Reporting.Export;

namespace GarteTo.Reporting.Export.Graph
{
    /// <summary>
    /// The bmp image pages export filter.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(BitmapExportFilter))]
	public class BitmapExportFilter : BitmapImageExportFilter
	{
		/// <summary>
		/// The bmp image MIME type.
		/// </summary>
		private const string BmpMimeType = "image/bmp";

		/// <summary>
		/// Initializes a new instance of the <see cref="BitmapExportFilter"/> class.
		/// </summary>
		public BitmapExportFilter()
		{
		}

		/// <summary>
		/// Gets the MIME type of the exported document.
		/// </summary>
		public override string MimeType
		{
			// Fixed MIME type for every page saved by this filter.
			get { return BmpMimeType; }
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="BitmapExportFilter"/> class.
        /// </summary>
        /// <param name="container">The container for this export filter.</param>
        public BitmapExportFilter(System.ComponentModel.IContainer container)
        {
            // Registers the filter with its container so it is disposed with it; a null container
            // throws here.
            container.Add(this);
        }

		/// <summary>
		/// Gets the export image's format.
		/// </summary>
		/// <returns><see cref="ImageFormat.Bmp"/></returns>
		protected override ImageFormat GetImageFormat()
		{
			// The base class saves each page through this format, so only this method decides the
			// BMP encoding.
			return ImageFormat.Bmp;
		}

        /// <summary>
        /// Returns the export filter factory for the Bitmap filters.
        /// </summary>
        /// <returns>The export filter factory for the Bitmap filters.</returns>
        public override ExportFilterFactory GetFactory()
        {
            // Returns the shared factory, so every bitmap filter reports the same format name and
            // extension.
            return BitmapExportFilterFactory.Factory;
        }
	}
}
