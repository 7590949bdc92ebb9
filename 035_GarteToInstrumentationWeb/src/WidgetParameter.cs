/*
 * Holds one element-name, property-name and value string triple, the unit that ParameterCollection
 * looks up by element and property name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace GarteTo.Instrumentation.Web
{
    /// <summary>
    /// The converter describes instances through the parameterless constructor, so designer
    /// serialization recreates one empty and then sets the three properties.
    /// </summary>
    [
    Serializable,
    TypeConverter(typeof(WidgetTypeParameterConverter))
    ]
    public class WidgetParameter
    {
        /// <summary>
        /// The fields start as empty strings, so an object built with the parameterless constructor
        /// never returns null until null is assigned.
        /// </summary>
        private string elementName = string.Empty;
        private string propertyName = string.Empty;
        private string value = string.Empty;

        public WidgetParameter()
        {
        }

        public WidgetParameter(string elementName, string propertyName, string value)
        {
            this.elementName = elementName;
            this.propertyName = propertyName;
            this.value = value;
        }

        public string ElementName
        {
            get { return elementName; }
            set { elementName = value; }
        }

        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }
}
