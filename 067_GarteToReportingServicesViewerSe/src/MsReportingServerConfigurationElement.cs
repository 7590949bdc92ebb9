namespace GarteTo.ReportingServices.Viewer.Server
{
    using System.Configuration;

    /// <summary>
    /// Wraps MS Reporting Service configuration element.
    /// </summary>
    public class MsReportingServerConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        [ConfigurationProperty("Url", IsRequired = true)]
        public string Url
        {
            get { return (string)this["Url"]; }
            set { this["Url"] = value; }
        }

        /// <summary>
        /// Gets or sets the timeout.
        /// </summary>
        /// <value>The timeout.</value>
        [ConfigurationProperty("Timeout", IsRequired = false)]
        public int Timeout
        {
            // Timeout has no declared default, so an absent attribute reads as 0 for an int
            // property.
            get { return (int)this["Timeout"]; }
            set { this["Timeout"] = value; }
        }

        /// <summary>
        /// Gets or sets the credentials.
        /// </summary>
        /// <value>The credentials.</value>
        [ConfigurationProperty("Credentials")]
        public CredentialsConfigurationElement Credentials
        {
            // When the element is absent, Credentials is an empty element whose IsEmpty is true,
            // not null.
            get { return (CredentialsConfigurationElement)this["Credentials"]; }
            set { this["Credentials"] = value; }
        }
    }
}
