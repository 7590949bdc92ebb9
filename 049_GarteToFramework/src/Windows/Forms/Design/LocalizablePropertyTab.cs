using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms.PropertyGridInternal;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Windows.Forms.Design
{
	/// <summary>
	/// The properties tab of the <see cref="LocalizablePropertyGrid"/>: descriptions are shown in
	/// the current language while <see cref="Language.LocalizeProperties"/> is on, and in the
	/// language the program was written in otherwise.
	/// </summary>
	[ExcludeDocumentation]
	public class LocalizablePropertyTab : PropertiesTab
	{
		/// <summary>
		/// A property whose description is the default text of its localizable description.
		/// </summary>
		private class DefaultDescriptionPropertyDescriptor : PropertyDescriptor
		{
			private PropertyDescriptor inner;
			private string description;

			/// <summary>
			/// base(inner) takes over the name and attributes; only Description differs, and all
			/// value access goes to inner.
			/// </summary>
			public DefaultDescriptionPropertyDescriptor(PropertyDescriptor inner, string description)
				: base(inner)
			{
				this.inner = inner;
				this.description = description;
			}

			public override string Description
			{
				// This returns the attribute's default text, not the text of the current language.
				get { return description; }
			}

			public override Type ComponentType
			{
				get { return inner.ComponentType; }
			}

			public override bool IsReadOnly
			{
				get { return inner.IsReadOnly; }
			}

			public override Type PropertyType
			{
				get { return inner.PropertyType; }
			}

			public override bool CanResetValue(object component)
			{
				return inner.CanResetValue(component);
			}

			public override object GetValue(object component)
			{
				return inner.GetValue(component);
			}

			public override void ResetValue(object component)
			{
				inner.ResetValue(component);
			}

			public override void SetValue(object component, object value)
			{
				inner.SetValue(component, value);
			}

			public override bool ShouldSerializeValue(object component)
			{
				return inner.ShouldSerializeValue(component);
			}
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object component, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = base.GetProperties(context, component, attributes);
			// With localization on, or with no properties, the base result is returned unchanged.
			if (Language.LocalizeProperties || properties == null)
				return properties;
			PropertyDescriptor[] result = new PropertyDescriptor[properties.Count];
			for (int i = 0; i < properties.Count; i++)
			{
				// A property without the attribute keeps its original descriptor.
				LocalizableDescriptionAttribute description = (LocalizableDescriptionAttribute)properties[i].Attributes[typeof(LocalizableDescriptionAttribute)];
				result[i] = description != null ?
					new DefaultDescriptionPropertyDescriptor(properties[i], description.DefaultValue) :
					properties[i];
			}
			// A new collection is built, so the base collection and its descriptors are left as
			// they were.
			return new PropertyDescriptorCollection(result);
		}
	}
}
