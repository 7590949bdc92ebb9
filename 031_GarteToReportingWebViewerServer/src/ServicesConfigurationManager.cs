using System.Configuration;
using System.Windows.Forms;
using System.Web.Configuration;
using GarteTo.Reporting.Export.Pdf;

namespace GarteTo.Reporting.WebViewer.Server
{
    /// <summary>
    /// Loads each configuration section once and keeps it in a static field. The check is not
    /// locked, so two threads may both load it on first use; the result is the same either way.
    /// </summary>
    internal static class ServicesConfigurationManager
    {
        private static ServicesConfigurationSection _servicesConfigurationSection;
        private static FontFactoryConfigurationSection _fontFactoryConfigurationSection;

        /// <summary>
        /// Returns object containing Services section of the web.config file
        /// </summary>
        public static ServicesConfigurationSection ServicesConfigurationSection
        {
            get
            {
                // A missing section yields null, and it is looked up again on every call until one
                // is found.
                if (_servicesConfigurationSection == null)
                {
                    _servicesConfigurationSection = (ServicesConfigurationSection)ConfigurationManager.GetSection("GarteToServices");
                }

                return _servicesConfigurationSection;
            }
        }

        /// <summary>
        /// Returns object containing CustomFontFactory section of the web.config file.
        /// </summary>
        public static FontFactoryConfigurationSection FontFactoryConfigurationSection
        {
            get
            {
                // This tries ConfigurationManager first and falls back to WebConfigurationManager,
                // to support the two web.config layouts described below. If neither finds the
                // section, this returns null.
                if (_fontFactoryConfigurationSection == null)
                {

                    //if Web.config is separated on parts
                    _fontFactoryConfigurationSection = ConfigurationManager.GetSection("GarteTo.Reporting.Export.Pdf/CustomFontFactory") 
                                                            as FontFactoryConfigurationSection;

                    //if Web.config is one file with all settings (2 variant of system for work)
                    if (_fontFactoryConfigurationSection == null)
                    {
                        _fontFactoryConfigurationSection = WebConfigurationManager.GetSection("GarteTo.Reporting.Export.Pdf/CustomFontFactory") as FontFactoryConfigurationSection;
                    }
                }
                return _fontFactoryConfigurationSection;
            }
        }
    }
}
