/*
 * Exposes the properties of a nested object as if they belonged to the outer one. Each wrapper
 * pairs an underlying descriptor, which supplies name, type, category, converter and other
 * metadata, with a component descriptor that maps an outer object to its inner object. Every value
 * operation first passes the outer object through the component descriptor and then applies the
 * underlying descriptor to the result. GetProperties builds such wrappers for a whole collection,
 * all sharing one component descriptor.
 */
using System;
using System.ComponentModel;

namespace GarteTo.Reporting.Data.Groupping
{
	internal class WrapPropertyDescriptor : PropertyDescriptor
	{
		private PropertyDescriptor underlaingProperty;
		private PropertyDescriptor componentProperty;

		public WrapPropertyDescriptor(PropertyDescriptor underlaingProperty,
			PropertyDescriptor componentProperty)
			: base(underlaingProperty)
		{
			this.underlaingProperty = underlaingProperty;
			this.componentProperty = componentProperty;
		}

		protected PropertyDescriptor UnderlaingProperty
		{
			get { return underlaingProperty; }
		}

		protected PropertyDescriptor ComponentProperty
		{
			get { return componentProperty; }
		}

		public override string Name
		{
			get { return UnderlaingProperty.Name; }
		}

		public override bool IsBrowsable
		{
			get { return UnderlaingProperty.IsBrowsable; }
		}

		public override string DisplayName
		{
			get { return UnderlaingProperty.DisplayName; }
		}

		public override string Category
		{
			get { return UnderlaingProperty.Category; }
		}

		public override string Description
		{
			get { return UnderlaingProperty.Description; }
		}

		public override Type ComponentType
		{
			get { return UnderlaingProperty.ComponentType; }
		}

		public override Type PropertyType
		{
			get { return UnderlaingProperty.PropertyType; }
		}

		public override bool IsReadOnly
		{
			get { return UnderlaingProperty.IsReadOnly; }
		}

		/// <summary>
		/// Resolves the outer component to the inner object that the underlying property belongs
		/// to; CanResetValue, ResetValue, GetValue, SetValue and ShouldSerializeValue all go
		/// through this.
		/// </summary>
		private object GetComponentPropertyValue(object component)
		{
			return ComponentProperty.GetValue(component);
		}

		public override bool CanResetValue(object component)
		{
			return UnderlaingProperty.CanResetValue(GetComponentPropertyValue(component));
		}
	
		public override void ResetValue(object component)
		{
			object c = GetComponentPropertyValue(component);
			object oldValue = UnderlaingProperty.GetValue(c);
			UnderlaingProperty.ResetValue(c);
			object newValue = UnderlaingProperty.GetValue(c);
		}

		public override object GetValue(object component)
		{
			return UnderlaingProperty.GetValue(GetComponentPropertyValue(component));
		}

		public override void SetValue(object component, object value)
		{
			object c = GetComponentPropertyValue(component);
			object oldValue = UnderlaingProperty.GetValue(c);
			UnderlaingProperty.SetValue(GetComponentPropertyValue(component), value);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return UnderlaingProperty.ShouldSerializeValue(GetComponentPropertyValue(component));
		}

		public override object GetEditor(Type editorBaseType)
		{
			return UnderlaingProperty.GetEditor(editorBaseType);
		}

		public override TypeConverter Converter
		{
			get { return UnderlaingProperty.Converter; }
		}

		/// <summary>
		/// Keeps the order and count of the basic collection: for example, three basic descriptors
		/// yield three wrappers at the same positions, all sharing componentProperty.
		/// </summary>
		internal static PropertyDescriptorCollection GetProperties(PropertyDescriptorCollection basic,
			PropertyDescriptor componentProperty)
		{
			PropertyDescriptor[] result = new PropertyDescriptor[basic.Count];
			int index = 0;
			foreach (PropertyDescriptor property in basic)
			{
				result[index] = new WrapPropertyDescriptor(property, componentProperty);
				index++;
			}

			return new PropertyDescriptorCollection(result);
		}
	}
}
