namespace GarteTo.ReportingServices.Viewer.Server
{
    using System;
    using System.Configuration;

    /// <summary>
    /// Wraps LogMode configuration element.
    /// </summary>
    public class LogModeConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// This default is used when the section has no LogMode element, so logging stays on unless
        /// it is turned off explicitly.
        /// </summary>
        private static LogModeConfigurationElement _default = 
            new LogModeConfigurationElement() 
                { Value = "On" };
        
        /// <summary>
        /// Default configuration element.
        /// </summary>
        public static LogModeConfigurationElement Default { get { return _default; } }

        /// <summary>
        /// Gets or sets the log mode value.
        /// </summary>
        /// <value>The log mode value.</value>
        [ConfigurationProperty("value", IsKey=true, IsRequired = true)]
        public string Value
        {
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }

        /// <summary>
        /// Gets a value indicating whether logging mode is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool IsEnabled
        {
            get
            {
                // Only "off", in any letter case, disables logging; any other value, including a
                // misspelling, leaves it on.
                if (Value.ToLower() == "off")
                {
                    return false;
                }
                return true;
            }
        }
    }
}
