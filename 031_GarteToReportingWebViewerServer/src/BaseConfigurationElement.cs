using System.Configuration;

namespace GarteTo.Reporting.WebViewer.Server
{
    /// <summary>
    /// Base class of an element in the Services section
    /// </summary>
    public class BaseConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Desired value of the section
        /// </summary>
        [ConfigurationProperty("value", IsKey = true, IsRequired = false)]
        public string Value
        {
            // Returns null when the attribute is left out, because it is not required and has no
            // default.
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }
    }

    /// <summary>
    /// Represents a note about base URL of the services
    /// </summary>
    public class HostURLConfigurationElement : BaseConfigurationElement { }

    /// <summary>
    /// Represents a note about relative URL of the report viewer resources
    /// </summary>
    public class ReportServiceResourcesURLConfigurationElement : BaseConfigurationElement { }

    /// <summary>
    /// Represents a note about relative URL of the report service
    /// </summary>
    public class ReportServiceURLConfigurationElement : BaseConfigurationElement { }
}
