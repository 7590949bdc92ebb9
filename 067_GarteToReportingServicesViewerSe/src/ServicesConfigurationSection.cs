namespace GarteTo.ReportingServices.Viewer.Server
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using GarteTo.ReportingServices.Viewer.Core;

    /// <summary>
    /// Wraps configuration section.
    /// </summary>
    public class ServicesConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Gets the log settings configuration element.
        /// </summary>
        /// <value>The log mode configuration element.</value>
        [ConfigurationProperty("LogMode", IsRequired = false)]
        public LogModeConfigurationElement LogModeConfigurationElement
        {
            // The as cast returns null when LogMode is not a LogModeConfigurationElement, and the
            // shared default is returned in that case.
            get 
                { 
                    LogModeConfigurationElement element = this["LogMode"] as LogModeConfigurationElement;
                    return element == null ? LogModeConfigurationElement.Default : element;
                }
            set { this["LogMode"] = value; }
        }

        /// <summary>
        /// Gets configuration element collection.
        /// </summary>
        /// <value>The services collection.</value>
        [ConfigurationProperty("", IsDefaultCollection = true, IsRequired = true)]
        public ServicesConfigurationElementCollection Services
        {
            get { return (ServicesConfigurationElementCollection)this[""]; }
        }

        /// <summary>
        /// Gets the services list.
        /// </summary>
        /// <value>The services list.</value>
        public List<ServiceConfigurationElement> ServicesList 
        {
            // Each access builds a new list, so changes to the returned list do not affect the
            // configuration.
            get { return Services.OfType<ServiceConfigurationElement>().ToList(); }
        }

        /// <summary>
        /// Gets the specified element.
        /// </summary>
        /// <param name="typeName">Name of the type.</param>
        /// <returns>The service configuration element of the given type.</returns>
        public ServiceConfigurationElement GetService(string typeName)
        {
            // An unknown type name throws a service-type-not-found error instead of returning
            // null. The collection is scanned twice, once to check and once to fetch.
            if (Services.OfType<ServiceConfigurationElement>().Where(element => element.Type == typeName).Count() == 0)
            {
                throw ExceptionBuilder.ServiceTypeNotFound(typeName);
            }

            // If several entries have the same Type, the first one wins, though the collection key
            // normally prevents duplicates.
            return Services.OfType<ServiceConfigurationElement>().Where(element => element.Type == typeName).First();
        }

        /// <summary>
        /// Gets or sets the server-side resources URL element.
        /// </summary>
        /// <value>The resources URL configuration element.</value>
        [ConfigurationProperty("ReportServiceResourcesURL", IsRequired = false)]
        public ReportServiceResourcesURLConfigurationElement ReportServiceResourcesURLConfigurationElement
        {
            get
            {
                // This may return null; callers check both the element and its Value before using
                // it.
                return this["ReportServiceResourcesURL"] as ReportServiceResourcesURLConfigurationElement;
            }
            set { this["ReportServiceResourcesURL"] = value; }
        }
    }
}
