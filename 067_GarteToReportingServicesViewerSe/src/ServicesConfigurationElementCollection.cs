namespace GarteTo.ReportingServices.Viewer.Server
{
    using System;
    using System.Configuration;

    /// <summary>
    /// Wraps Services configuration element.
    /// </summary>
    public class ServicesConfigurationElementCollection : ConfigurationElementCollection
    {        
        /// <summary>
        /// Gets the type of configuration element.
        /// </summary>
        /// <value>The type of the collection.</value>
        public override ConfigurationElementCollectionType CollectionType
        {
            // BasicMap means the services are listed directly as elements, with no add, remove or
            // clear tags.
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        /// <summary>
        /// Gets the name used to identify this collection of elements in the configuration file when overridden in a derived class.
        /// </summary>
        /// <returns>
        /// The name of the collection; <see langword="String.Empty"/> if the collection has no name.
        /// </returns>
        protected override string ElementName
        {
            // Every service entry must be written as a "Service" element inside the section.
            get { return "Service"; }
        }
    
        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </summary>
        /// <returns> 
        /// A newly created <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new ServiceConfigurationElement();
        }

        /// <summary>
        /// Gets the element key for a specified configuration element when overridden in a derived class.
        /// </summary>
        /// <param name="element">The <see cref="T:System.Configuration.ConfigurationElement"/> to return the key for.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that acts as the key for the specified <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // Entries are keyed by Type, which is the same key GetService looks up.
            return ((ServiceConfigurationElement)element).Type;
        }
    }
}
