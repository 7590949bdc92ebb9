using System.Configuration;

namespace GarteTo.Reporting.WebViewer.Server
{
    /// <summary>
    /// Represents Services section of the web.config file
    /// </summary>
    public class ServicesConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// HostURL section of the web.config file
        /// </summary>
        [ConfigurationProperty("HostURL", IsRequired = false)]
        public HostURLConfigurationElement HostURLConfigurationElement
        {
            get
            {
                // Returns an element even when it is absent from web.config, because
                // ConfigurationElement properties default to an empty instance. Its Value is then
                // null.
                return this["HostURL"] as HostURLConfigurationElement;
            }
            set { this["HostURL"] = value; }
        }

        /// <summary>
        /// ReportServiceURL section of the web.config file
        /// </summary>
        [ConfigurationProperty("ReportServiceURL", IsRequired = false)]
        public ReportServiceURLConfigurationElement ReportServiceURLConfigurationElement
        {
            get
            {
                // Same as HostURL: the element is never null, but its Value may be.
                return this["ReportServiceURL"] as ReportServiceURLConfigurationElement;
            }
            set { this["ReportServiceURL"] = value; }
        }

        /// <summary>
        /// ReportServiceResourcesURL section of the web.config file
        /// </summary>
        [ConfigurationProperty("ReportServiceResourcesURL", IsRequired = false)]
        public ReportServiceResourcesURLConfigurationElement ReportServiceResourcesURLConfigurationElement
        {
            get
            {
                // An absent element gives an empty instance whose Value is null.
                return this["ReportServiceResourcesURL"] as ReportServiceResourcesURLConfigurationElement;
            }
            set { this["ReportServiceResourcesURL"] = value; }
        }
    }
}
