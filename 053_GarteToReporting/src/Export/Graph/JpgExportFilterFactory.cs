using System;

namespace GarteTo.Reporting.Export.Graph
{
    /// <summary>
    /// Generates <see cref="JpgExportFilter"></see> objects.
    /// </summary>
    public class JpgExportFilterFactory : ExportFilterFactory
    {
        /// <summary>
        /// Backing field for the lazily created shared instance; it stays null until the Factory
        /// getter is first read.
        /// </summary>
        static JpgExportFilterFactory factory;

        /// <summary>
        /// Initializes a new instance of the <see cref="JpgExportFilterFactory"></see> class.
        /// </summary>
        private JpgExportFilterFactory()
        {
        }
        /// <summary>
        /// Gets the one and only instance of the <see cref="JpgExportFilterFactory"></see> class.
        /// </summary>
        public static JpgExportFilterFactory Factory
        {
            get
            {
                // The null check and assignment are not locked, so two threads reading Factory at
                // once for the first time can each build an instance; each then holds its own.
                if (factory == null)
                {
                    factory = new JpgExportFilterFactory();
                }
                return factory;
            }
        }
        /// <summary>
        /// Instantiates a <see cref="JpgExportFilter"></see> class instance.
        /// </summary>
        /// <returns>Jpg-filter.</returns>
        public override ExportFilter CreateFilter()
        {
            // Each call returns a new filter, so filters are never shared even though the factory
            // is.
            return new JpgExportFilter();
        }
        /// <summary>
        /// Gets the string which describes the format supported by the generated filter.
        /// </summary>
        /// <returns>String describing filter format.</returns>
        public override string GetFilterFormat()
        {
            return "JPG";
        }
        /// <summary>
        /// Gets the filter file extension.
        /// </summary>
        /// <returns>The filter file extension, or null, if there is no explicit file extension for filter.</returns>
        public override string GetFilterFileExtension()
        {
            // The extension is returned without a leading dot.
            return "jpg";
        }
    }
}
