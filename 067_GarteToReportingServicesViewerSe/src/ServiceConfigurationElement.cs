namespace GarteTo.ReportingServices.Viewer.Server
{
    using System;
    using System.Configuration;

    /// <summary>
    /// Wraps Service configuration element.
    /// </summary>
    public class ServiceConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets the service type name.
        /// </summary>
        /// <value>The service type name.</value>
        [ConfigurationProperty("Type", IsKey=true, IsRequired = true)]
        public string Type
        {
            // Type is the key of the services collection, so each Type may appear only once in the
            // section.
            get { return (string)this["Type"]; }
            set { this["Type"] = value; }
        }

        /// <summary>
        /// Gets the MS Reporting Service settings configuration element.
        /// </summary>
        /// <value>The MS Reporting Service settings.</value>
        [ConfigurationProperty("MsReportingServer", IsRequired = true)]
        public MsReportingServerConfigurationElement MsReportingServerConfigurationElement
        {
            // MsReportingServer is required, so a Service element without it fails when the
            // configuration is loaded.
            get { return (MsReportingServerConfigurationElement)this["MsReportingServer"]; }
            set { this["MsReportingServer"] = value; }
        }

        /// <summary>
        /// Gets or sets the CustomExports.
        /// </summary>
        /// <value>The CustomExports.</value>
        [ConfigurationProperty("CustomExports", IsRequired = false)]
        public CustomExportsConfigurationElementCollection CustomExports
        {
            get { return (CustomExportsConfigurationElementCollection)this["CustomExports"]; }
            set { this["CustomExports"] = value; }
        }
    }
}
