/*
 * Wraps one data value together with its precomputed sort markers, so grouped records can be
 * sorted while still looking like the value itself to data binding. Property queries through
 * ICustomTypeDescriptor return the wrapped value's properties, passed to WrapPropertyDescriptor
 * together with this class's own Value descriptor. Apart from GetPropertyOwner, the remaining
 * descriptor queries call TypeDescriptor with noCustomTypeDesc set to true, so they describe the
 * wrapper class itself.
 */
using System;
using System.ComponentModel;
using GarteTo.Framework;

namespace GarteTo.Reporting.Data.Groupping
{
    /// <summary>
    /// Represents a reporting data element with its sorting values.
    /// </summary>
    [ExcludeDocumentationAttribute]
    public class Element : ICustomTypeDescriptor
    {
        private object value;
        /// <summary>
        /// Holds one marker per layout sorting rule, in rule order, or null when the layout defines
        /// no sorting.
        /// </summary>
        private object[] sortMarkers;

        /// <summary>
        /// Constructs an object instance.
        /// </summary>
        /// <param name="value">Wrapped data value.</param>
        /// <param name="sortMarkers">Values used to sort elements.</param>
        public Element(object value, object[] sortMarkers)
        {
            this.value = value;
            // The array reference is kept as given, so SortMarkers hands out the same array the
            // caller built.
            this.sortMarkers = sortMarkers;
        }

        /// <summary>
        /// Gets wrapped data value.
        /// </summary>
        public object Value
        {
            get
            {
                return value;
            }
        }

        /// <summary>
        /// Gets values used to sort elements.
        /// </summary>
        public object[] SortMarkers
        {
            get
            {
                return sortMarkers;
            }
        }

        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            // Passing true makes TypeDescriptor skip this class's custom descriptor, which avoids
            // calling back into this method endlessly.
            return TypeDescriptor.GetConverter(this, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            // The empty attribute array is an empty filter, so no events are excluded.
            return TypeDescriptor.GetEvents(this, new Attribute[0], true);
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            // This wrapper is reported as the owner for every descriptor, including those taken
            // from the wrapped value.
            return this;
        }

        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            // The attribute filter applies only to the wrapped value's properties; the Value
            // descriptor is looked up by type without a filter.
            return WrapPropertyDescriptor.GetProperties(TypeDescriptor.GetProperties(Value, attributes), TypeDescriptor.GetProperties(GetType())["Value"]);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            // The lookup is by type rather than by instance, so it does not re-enter this custom
            // descriptor.
            PropertyDescriptorCollection ownProperties = TypeDescriptor.GetProperties(GetType());
            return WrapPropertyDescriptor.GetProperties(TypeDescriptor.GetProperties(Value), ownProperties["Value"]);
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }
    }
}
