/*
 * Reads the "GarteToServices" section from the application configuration on first access and keeps
 * it in a static field for later calls. ConfigurationManager.GetSection returns null when the
 * section is absent, so the field stays null and every later access repeats the lookup.
 */
using System.Configuration;

namespace GarteTo.ReportingServices.Viewer.Server
{
    /// <summary>
    /// Provides access to service configuration.
    /// </summary>
    static class ServicesConfigurationManager
    {
        private static ServicesConfigurationSection _servicesConfigurationSection;

        /// <summary>
        /// Gets configuration section.
        /// </summary>
        public static ServicesConfigurationSection ServicesConfigurationSection
        {
            get
            {
                if (_servicesConfigurationSection == null)
                {
                    _servicesConfigurationSection = 
                        (ServicesConfigurationSection)ConfigurationManager.GetSection("GarteToServices");
                }
                return _servicesConfigurationSection;
            }
        }
    }
}
