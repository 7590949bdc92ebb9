namespace GarteTo.Reporting.Export.Graph
{
    /// <summary>
    /// The <see cref="ExportFilterFactory"/> implementation for the Bitmap format.
    /// </summary>
    public class BitmapExportFilterFactory : ExportFilterFactory
    {
        /// <summary>
        /// The <see cref="ExportFilterFactory"/> instance for the Bitmap format.
        /// </summary>
        private static BitmapExportFilterFactory factory = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="BitmapExportFilterFactory"/> class.
        /// </summary>
        private BitmapExportFilterFactory()
        {
        }

        /// <summary>
        /// Returns an instance of the bitmap export filter factory.
        /// </summary>
        /// <value>An instance of the bitmap export filter factory.</value>
        public static BitmapExportFilterFactory Factory
        {
            // Lazy creation without locking; two threads arriving first may each build a factory,
            // which is harmless because the factory keeps no state.
            get
            {
                if (factory == null)
                {
                    factory = new BitmapExportFilterFactory();
                }
                return factory;
            }
        }

        /// <summary>
        /// Creates an export filter.
        /// </summary>
        /// <returns>The export filter for the Bitmap format.</returns>
        public override ExportFilter CreateFilter()
        {
            // Every call yields a new filter, so page range and open-after settings are never
            // shared between exports.
            return new BitmapExportFilter();
        }

        /// <summary>
        /// Returns an exported document format.
        /// </summary>
        /// <returns>Exported document format.</returns>
        public override string GetFilterFormat()
        {
            // Format name shown to users; it differs from the extension only in case.
            return "BMP";
        }

        /// <summary>
        /// Returns a file extension for the export filter.
        /// </summary>
        /// <returns>The string "bmp".</returns>
        public override string GetFilterFileExtension()
        {
            // Extension is given without a leading dot.
            return "bmp";
        }
    }
}
