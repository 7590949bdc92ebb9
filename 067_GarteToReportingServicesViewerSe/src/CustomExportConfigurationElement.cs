namespace GarteTo.ReportingServices.Viewer.Server
{
    using System.Configuration;

    /// <summary>
    /// Config section for describing one custom export.
    /// </summary>
    public class CustomExportConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets the custom export name.
        /// </summary>
        /// <value>The name.</value>
        [ConfigurationProperty("name", IsKey = true, IsRequired = false, DefaultValue = "Unknown")]
        [StringValidator(MinLength = 1, MaxLength = 50)]
        public string Name 
        {
            // The name is the collection key, so two exports with the same name in one collection
            // are treated as the same entry rather than kept side by side.
            get {return (string)this["name"];}
            set {this["name"] = value;}
        }
     
        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>The display name.</value>
        [ConfigurationProperty("displayName", IsKey = true, IsRequired = false, DefaultValue = "")]
        [StringValidator(MinLength = 0, MaxLength = 50)]
        public string DisplayName
        {
            // DisplayName may be empty, while Name must have at least one character.
            get { return (string)this["displayName"]; }
            set { this["displayName"] = value; }
        }

        /// <summary>
        /// Gets or sets the IMG path.
        /// </summary>
        /// <value>The image path.</value>
        [ConfigurationProperty("imgPath", IsRequired = false, DefaultValue = "")]
        [StringValidator(MinLength = 0, MaxLength = 250)]
        public string ImgPath
        {
            // ToString is used here, so a null stored value would throw instead of returning null.
            get { return this["imgPath"].ToString(); }
            set { this["imgPath"] = value; }
        }
    }
}
