/*
 * Lets the designer serialize a bevel object as a call to its three-argument constructor, and
 * rebuild one when a sub-property is edited in the expandable property grid. ConvertTo reads
 * Style, OutterBorder and InnerBorder through ReflectionObject and pairs them with the constructor
 * that takes the style type and two bools. CreateInstance looks up the same constructor and
 * invokes it with values from the edited property dictionary. Both types are found by name through
 * Utils rather than referenced directly.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace GarteTo.InstrumentationPDA.Design
{
	/// <summary>
	/// Summary description for BevelConverter.
	/// </summary>
	internal class BevelConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Advertising InstanceDescriptor is what lets code serialization ask ConvertTo for a
			// constructor description.
			if (destinationType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, 
			object value, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
			{
				ReflectionObject rValue = new ReflectionObject(value);

				Type type = value.GetType();
				// The style enum is searched for in the assembly that defines the value's own
				// type.
				Type bevelStyleType = Utils.GetTypeByName(type, "BevelStyle");
				ConstructorInfo constructor = type.GetConstructor(
					new Type[] { bevelStyleType, typeof(bool), typeof(bool) });

				// The order must match the constructor signature: style, outer border, inner
				// border.
				object[] args = new object[] 
					{
						rValue.GetProperty("Style"),
						rValue.GetProperty("OutterBorder"),
						rValue.GetProperty("InnerBorder")
					};
				return new InstanceDescriptor(constructor, args);
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		} 

		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// Border flags missing from the dictionary default to false.
			bool innerBorder = false;
			bool outterBorder = false;
			
			if (propertyValues.Contains("OutterBorder"))
			{
				outterBorder = (bool)propertyValues["OutterBorder"];
			}
			if (propertyValues.Contains("InnerBorder"))
			{
				innerBorder = (bool)propertyValues["InnerBorder"];
			}
			
			// Finds the Bevel type and the BevelStyle enumeration type.
			Assembly assembly = context.Instance.GetType().Assembly;
			Type bevelType = Utils.GetTypeByName(assembly, "Bevel");
			Type bevelStyleType = Utils.GetTypeByName(assembly, "BevelStyle");
			ConstructorInfo constructor = bevelType.GetConstructor(
				new Type[] { bevelStyleType, typeof(bool), typeof(bool) });
			object obj = null;

			if (propertyValues.Contains("Style"))
			{
				object style = propertyValues["Style"];
				obj = constructor.Invoke(new object[] { style, outterBorder, innerBorder });
			}
			else
			{
				// Without a Style entry, the value 0 is passed as the style argument.
				obj = constructor.Invoke(new object[] { 0, outterBorder, innerBorder });
			}
			return obj;
		}
	}
}
