/*
 * Configuration classes for the GarteToServices section, which holds three optional URL elements,
 * and a static accessor that loads the section. BaseConfigurationElement stores its single value
 * attribute in the element's property bag. The three empty subclasses only give each URL element
 * its own type.
 */
using System.Configuration;

namespace GarteTo.Reporting.Silverlight.Server
{
    public  class BaseConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// value is marked as the element's key but is not required.
        /// </summary>
        [ConfigurationProperty("value", IsRequired = false, IsKey = true)]
        public string Value
        {
            get
            {
                return (string)this["value"];
            }
            set
            {
                this["value"] = value;
            }
        }
    }

    public class HostURLConfigurationElement : BaseConfigurationElement
    {
    }

    public class ReportServiceResourcesURLConfigurationElement : BaseConfigurationElement
    {
    }

    public class ReportServiceURLConfigurationElement : BaseConfigurationElement
    {
    }

    /// <summary>
    /// Reads the "GarteToServices" section and keeps it in a static field for the life of the
    /// AppDomain.
    /// </summary>
    internal static class ServicesConfigurationManager
    {
        /// <summary>
        /// Cached after the first non-null read. A null result is not cached, so a missing section
        /// is looked up again on each access.
        /// </summary>
        private static ServicesConfigurationSection _servicesConfigurationSection;
        public static ServicesConfigurationSection ServicesConfigurationSection
        {
            get
            {
                // Any failure while reading or casting the section, such as a section of another
                // type, returns null instead of throwing, so callers must check for null.
                try
                {
                    // The check and assignment are not locked, so concurrent first calls may each
                    // read the section; the result is the same.
                    if (_servicesConfigurationSection == null)
                    {
                        _servicesConfigurationSection = (ServicesConfigurationSection)ConfigurationManager.GetSection("GarteToServices");
                    }
                    return _servicesConfigurationSection;
                }
                catch
                {
                    return null;
                }
            }
        }        
    }

    /// <summary>
    /// The "GarteToServices" section. Its three child elements are all optional and each carries
    /// its URL in "value".
    /// </summary>
    public class ServicesConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("HostURL", IsRequired =false)]
        public HostURLConfigurationElement HostURLConfigurationElement
        {
            get { return this["HostURL"] as HostURLConfigurationElement; }
            set { this["HostURL"] = value; }
        }

        [ConfigurationProperty("ReportServiceURL", IsRequired = false)]
        public ReportServiceURLConfigurationElement ReportServiceURLConfigurationElement
        {
            get { return this["ReportServiceURL"] as ReportServiceURLConfigurationElement; }
            set { this["ReportServiceURL"] = value; }
        }

        [ConfigurationProperty("ReportServiceResourcesURL", IsRequired = false)]
        public ReportServiceResourcesURLConfigurationElement ReportServiceResourcesURLConfigurationElement
        {
            get { return this["ReportServiceResourcesURL"] as ReportServiceResourcesURLConfigurationElement; }
            set { this["ReportServiceResourcesURL"] = value; }
        }
    }
}
