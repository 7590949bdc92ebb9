namespace GarteTo.ReportingServices.Viewer.Server
{
    using System;
    using System.Configuration;

    /// <summary>
    /// Collection of custom configuration elements of type <see cref="CustomExportConfigurationElement"/>.
    /// </summary>
    public class CustomExportsConfigurationElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Gets the type of configuration element.
        /// </summary>
        /// <value>The type of the collection.</value>
        public override ConfigurationElementCollectionType CollectionType
        {
            // AddRemoveClearMap lets the configuration file use add, remove and clear tags, so an
            // inherited export can be dropped or the whole list reset.
            get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
        }
        
        #region Indexers

        /// <summary>
        /// Gets element by index.
        /// </summary>
        /// <value>The <see cref="CustomExportConfigurationElement"/>.</value>
        public new CustomExportConfigurationElement this[int index]
        {
            get
            {
                // BaseGet with an index outside the collection throws rather than returning null.
                return (CustomExportConfigurationElement)BaseGet(index);
            }
        }

        /// <summary>
        /// Gets element by attribute "name" which is a key.
        /// </summary>
        /// <value>The <see cref="CustomExportConfigurationElement"/>.</value>
        public new CustomExportConfigurationElement this[string name]
        {
            get
            {
                // An unknown name returns null here, so callers must check the result before using
                // it.
                return (CustomExportConfigurationElement)BaseGet(name);
            }
        }
        #endregion

        #region Methods overrides

        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </summary>
        /// <returns> 
        /// A newly created <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        protected override ConfigurationElement CreateNewElement()
        {
            // create empty element which will be filled in base class
            return new CustomExportConfigurationElement();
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
            // our key is element's "name" attribute
            return ((CustomExportConfigurationElement)element).Name;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the index of the specified export.
        /// </summary>
        /// <param name="export">The export.</param>
        /// <returns>The index of the export.</returns>
        public int IndexOf(CustomExportConfigurationElement export)
        {
            // IndexOf returns -1 when the export is not in the collection.
            return this.BaseIndexOf(export);
        }

        /// <summary>
        /// Adds the specified export.
        /// </summary>
        /// <param name="export">The export.</param>
        public void Add(CustomExportConfigurationElement export)
        {
            // BaseAdd keys the element by its Name, so adding a second element with an existing
            // name falls under the base collection's duplicate-key handling.
            this.BaseAdd(export);
        }

        /// <summary>
        /// Removes the specified export.
        /// </summary>
        /// <param name="export">The export.</param>
        public void Remove(CustomExportConfigurationElement export)
        {
            // The index check runs first, so an export that is not in the collection is ignored;
            // otherwise removal goes by Name, which would also drop an element that only shares
            // the name.
            if (this.BaseIndexOf(export) >= 0)
                this.BaseRemove(export.Name);
        }
        
        /// <summary>
        /// Removes the element at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            // An index outside the collection throws.
            this.BaseRemoveAt(index);
        }

        /// <summary>
        /// Removes the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        public void Remove(string name)
        {
            this.BaseRemove(name);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // Clear removes every export, including any inherited from a parent configuration.
            this.BaseClear();
        }
        #endregion
    }
}
