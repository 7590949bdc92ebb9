using GarteTo.Reporting.Export;

namespace GarteTo.Reporting.Xaml.Export
{
    /// <summary>
    /// Represents the ExportFilterFactory implementation for XamlExportFilter.
    /// </summary>
    public sealed class XamlExportFilterFactory : ExportFilterFactory
    {
        #region Members

        static XamlExportFilterFactory factory;

        /// <summary>
        /// The private constructor keeps other code from creating instances, so instances come only
        /// from Factory.
        /// </summary>
        XamlExportFilterFactory()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the factory instance.
        /// </summary>
        public static XamlExportFilterFactory Factory
        {
            get
            {
                // Lazy creation without a lock, so two threads reaching this check together may
                // each build an instance. Callers should not rely on getting the same instance
                // under concurrent first access.
                if (factory == null)
                    factory = new XamlExportFilterFactory();
                return factory;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Creates the new filter.
        /// </summary>
        public override ExportFilter CreateFilter()
        {
            // Each call returns a new filter, so no state is shared between exports.
            return new XamlExportFilter();
        }


        /// <summary>
        /// Gets the format string.
        /// </summary>
        public override string GetFilterFormat()
        {
            return "Xaml";
        }


        /// <summary>
        /// Gets the extension of the file intended for store XamlExportFilter results.
        /// </summary>
        public override string GetFilterFileExtension()
        {
            // Given without a leading dot.
            return "xaml";
        }
        #endregion
    }
}
