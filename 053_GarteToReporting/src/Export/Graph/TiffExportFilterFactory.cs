using System;

namespace GarteTo.Reporting.Export.Graph
{
    /// <summary>
    /// Generates <see cref="TiffExportFilter"></see> objects.
    /// </summary>
    public class TiffExportFilterFactory : ExportFilterFactory
    {
        /// <summary>
        /// Holds the single shared factory and stays null until Factory is first read.
        /// </summary>
        static TiffExportFilterFactory factory;

        /// <summary>
        /// Initializes a new instance of the <see cref="TiffExportFilterFactory"></see> class.
        /// </summary>
        private TiffExportFilterFactory()
        {
        }
        /// <summary>
        /// Gets the one and only instance of the <see cref="TiffExportFilterFactory"></see> class.
        /// </summary>
        public static TiffExportFilterFactory Factory
        {
            get
            {
                // This check is not synchronized; concurrent first reads may each build their own
                // instance.
                if (factory == null)
                {
                    factory = new TiffExportFilterFactory();
                }
                return factory;
            }
        }
        /// <summary>
        /// Instantiates a <see cref="TiffExportFilter"></see> class instance.
        /// </summary>
        /// <returns>Tiff-filter.</returns>
        public override ExportFilter CreateFilter()
        {
            // A new filter is created on every call, so changes to one filter never reach another.
            return new TiffExportFilter();
        }
        /// <summary>
        /// Gets the string which describes the format supported by the generated filter.
        /// </summary>
        /// <returns>String describing filter format.</returns>
        public override string GetFilterFormat()
        {
            return "TIFF";
        }
        /// <summary>
        /// Gets the filter file extension.
        /// </summary>
        /// <returns>The filter file extension, or null, if there is no explicit file extension for filter.</returns>
        public override string GetFilterFileExtension()
        {
            // The four-letter "tiff" is returned with no dot, so files are named with that
            // spelling.
            return "tiff";
        }
    }
}
