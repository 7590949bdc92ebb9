using System;

namespace GarteTo.Reporting.Export.Graph
{
    /// <summary>
    /// Generates <see cref="PngExportFilter"></see> objects.
    /// </summary>
    public class PngExportFilterFactory : ExportFilterFactory
    {
        /// <summary>
        /// Holds the single shared factory and stays null until Factory is first read.
        /// </summary>
        static PngExportFilterFactory factory;

        /// <summary>
        /// Initializes a new instance of the <see cref="PngExportFilterFactory"></see> class.
        /// </summary>
        private PngExportFilterFactory()
        {
        }
        /// <summary>
        /// Gets the one and only instance of the <see cref="PngExportFilterFactory"></see> class.
        /// </summary>
        public static PngExportFilterFactory Factory
        {
            get
            {
                // This check is not synchronized; concurrent first reads may each build their own
                // instance.
                if (factory == null)
                {
                    factory = new PngExportFilterFactory();
                }
                return factory;
            }
        }
        /// <summary>
        /// Instantiates a <see cref="PngExportFilter"></see> class instance.
        /// </summary>
        /// <returns>Png-filter.</returns>
        public override ExportFilter CreateFilter()
        {
            // Uses the parameterless constructor, so the new filter is not added to any container.
            return new PngExportFilter();
        }
        /// <summary>
        /// Gets the string which describes the format supported by the generated filter.
        /// </summary>
        /// <returns>String describing filter format.</returns>
        public override string GetFilterFormat()
        {
            return "PNG";
        }
        /// <summary>
        /// Gets the filter file extension.
        /// </summary>
        /// <returns>The filter file extension, or null, if there is no explicit file extension for filter.</returns>
        public override string GetFilterFileExtension()
        {
            // The extension is lower case and has no dot, unlike the upper-case format name "PNG".
            return "png";
        }
    }
}
