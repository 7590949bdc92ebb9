namespace GarteTo.ReportingServices.Viewer.Server
{
    using System.Configuration;

    /// <summary>
    /// Configuration element for passing credentials used to access MS Reporting Service.
    /// </summary>
    public class CredentialsConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets the domain part of credentials.
        /// </summary>
        /// <value>The domain.</value>
        [ConfigurationProperty("Domain", IsRequired = false, DefaultValue = "")]
        public string Domain
        {
            // The cast holds because the declared default is a string, so an absent attribute
            // yields an empty string rather than null.
            get { return (string)this["Domain"]; }
            set { this["Domain"] = value; }
        }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        /// <value>The name of the user.</value>
        [ConfigurationProperty("UserName", IsRequired = false, DefaultValue = "")]
        public string UserName
        {
            get { return (string)this["UserName"]; }
            set { this["UserName"] = value; }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        [ConfigurationProperty("Password", IsRequired = false, DefaultValue = "")]
        public string Password
        {
            get { return (string)this["Password"]; }
            set { this["Password"] = value; }
        }

        /// <summary>
        /// Gets a value indicating whether all credential parts are empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // IsEmpty compares each part with string.Empty, so any non-empty part, even
                // whitespace, makes the credentials count as given; each property defaults to an
                // empty string when the attribute is absent.
                return (Domain == string.Empty && UserName == string.Empty && Password == string.Empty);
            }
        }
    }
}
