/*
 * Persists settings objects as XML files. XmlSerializer works on the runtime type of the object,
 * and the file location is _filePath combined with _fileName, which subclass constructors set.
 * Load deserializes a separate instance and copies across only the properties marked with
 * SerializeSettingsPropertyAttribute, and NoSettingsFound records whether the file was missing.
 * The indexer reads and writes any public property by name through reflection.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace GarteTo.Reporting.Designer.Settings.CustomXMLSettings
{
    public class XMLFileSettings : ICustomSettings
    {
        protected string _fileName;
        protected string _filePath;
        private bool noSettingsFound;

        public XMLFileSettings()
        { }

        public XMLFileSettings(string filePath)
        {
            _filePath = filePath;
        }

        /// <summary>
        /// The name must match a public property of the runtime type; otherwise GetProperty returns
        /// null and the access throws.
        /// </summary>
        public object this[string property]
        {
            get
            {
                return this.GetType().GetProperty(property).GetValue(this, null);
            }
            set
            {
                this.GetType().GetProperty(property).SetValue(this, value, null);
            }
        }

        public void PopulateProperties(ICustomSettings settings)
        {
            // Properties come from the runtime type of settings, and each marked one is copied
            // onto the property of the same name on this object, so this object's type must
            // declare it; settings must not be null.
            PropertyInfo[] properties = settings.GetType().GetProperties();
            foreach (PropertyInfo prop in properties)
            {
                if (prop.GetCustomAttributes(typeof(SerializeSettingsPropertyAttribute), false).Length > 0)
                    this.GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(settings, null), null);
            }
        }

        public bool NoSettingsFound
        {
            get { return noSettingsFound; }
        }

        public void Load()
        {
            // _filePath and _fileName must both be set, because Path.Combine throws on null.
            if (File.Exists(Path.Combine(_filePath, _fileName)))
            {
                XmlSerializer serializer = new XmlSerializer(this.GetType());

                using (FileStream fileStream = new FileStream(Path.Combine(_filePath, _fileName), FileMode.Open))
                using (XmlReader reader = XmlReader.Create(fileStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    // The deserialized object is discarded once its marked properties have been
                    // copied here.
                    PopulateProperties(serializer.Deserialize(reader) as XMLFileSettings);
                }
                noSettingsFound = false;
            }
            else
            {
                // Callers can check NoSettingsFound after Load to tell that defaults are still in
                // place.
                noSettingsFound = true;
            }
        }

        public void Save()
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());

            // FileMode.Create overwrites any existing file.
            using (FileStream fileStream = new FileStream(Path.Combine(_filePath, _fileName), FileMode.Create))
            {
                // XmlSerializer writes every public read/write property, not only the marked ones,
                // and omits values equal to their DefaultValue.
                serializer.Serialize(fileStream, this);
            }
        }
    }

    /// <summary>
    /// The parameterless constructor leaves _fileName unset; XmlSerializer needs it for
    /// deserializing, but Load or Save on such an instance has no file name.
    /// </summary>
    [Serializable]
    public class RibbonDesignerCustomSettings : XMLFileSettings
    {
        const string SettingsFileName = "RibbonDesignerCustomSettings.xml";
        /// <summary>
        /// Rulers and control images start shown; fitting the preview starts off.
        /// </summary>
        private bool _fitToContainerBounds = false;
        private bool _showRulers = true;
        private bool _showControlImages = true;

        public RibbonDesignerCustomSettings()
        { }

        public RibbonDesignerCustomSettings(string filePath)
            : base(filePath)
        {
            _fileName = SettingsFileName;
        }

        [SerializeSettingsProperty]
        [DefaultValue(true)]
        public bool ConfigFileIsEmpty { get; set; }

        [SerializeSettingsProperty]
        [DefaultValue("")]
        public string DesignerDockingString { get; set; }

        [SerializeSettingsProperty]
        [DefaultValue("")]
        public string DesignerTheme { get; set; }

        [SerializeSettingsProperty]
        [DefaultValue("")]
        public string QATButtonsSettings { get; set; }

        [SerializeSettingsProperty]
        [DefaultValue(0)]
        public int QATLayout { get; set; }
        
        [SerializeSettingsProperty]
        [DefaultValue(false)]
        public bool MinimizeRibbon { get; set; }

        [SerializeSettingsProperty]
        [DefaultValue(true)]
        public bool ShowRulers
        {
            get { return _showRulers; }
            set { _showRulers = value; }
        }


        /// <summary>
        /// Without DefaultValue, this property is always written to the file.
        /// </summary>
        [SerializeSettingsProperty]
        public bool ShowControlImages
        {
            get { return _showControlImages; }
            set { _showControlImages = value; }
        }

        /// <summary>
        /// If set to true then fits report preview to Report Designer container size
        /// </summary>
        [SerializeSettingsProperty]
        public bool FitToContainerBounds
        {
            get { return _fitToContainerBounds; }
            set { _fitToContainerBounds = value; }
        }
    }

    [Serializable]
    public class ScriptBrowserCustomSettings : XMLFileSettings
    {
        const string SettingsFileName = "ScriptBrowserCustomSettings.xml";

        /// <summary>
        /// Unlike the ribbon settings, both constructors set the file name, so an instance made
        /// without a path still combines with it.
        /// </summary>
        public ScriptBrowserCustomSettings()
        {
            _fileName = SettingsFileName;
        }

        public ScriptBrowserCustomSettings(string filePath)
            : base(filePath)
        {
            _fileName = SettingsFileName;
        }

        [SerializeSettingsProperty]
        [DefaultValue("")]
        public string PagesDockingSettings{ get; set; }
    }

    /// <summary>
    /// Marks the properties that PopulateProperties copies when loading.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SerializeSettingsPropertyAttribute : Attribute
    { }
}
