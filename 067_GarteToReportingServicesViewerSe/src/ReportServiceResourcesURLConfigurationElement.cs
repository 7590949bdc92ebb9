namespace GarteTo.ReportingServices.Viewer.Server
{
    using System.Configuration;

    /// <summary>
    /// Configuration element defining the url of server-side resources.
    /// </summary>
    public class ReportServiceResourcesURLConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets url.
        /// </summary>
        /// <value>The URL.</value>
        [ConfigurationProperty("value", IsKey= true, IsRequired = false)]
        public string Value
        {
            // The value may be absent; callers treat null or empty as "not configured" and fall
            // back to the request address.
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }
    }
}
