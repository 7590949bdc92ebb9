/*
 * Converts objects for the designer and the property grid by reflection over their public
 * properties and constructors. For code writing, ConvertTo reads each readable, non-indexed
 * property into a table. It then fills a constructor's parameters from that table by
 * case-insensitive name and wraps both in an InstanceDescriptor. For editing, CreateInstance fills
 * the marked constructor's parameters from the grid's edited values and invokes it. When no
 * constructor fits or a parameter has no value, both fall back to the base converter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace GarteTo.Framework.Utilities
{
	/// <summary>
	/// Expands an object in the property grid, recreates it from edited property values and lets
	/// the designer write it as a call of its constructor marked with <see cref="DesignConstructorAttribute"/>.
	/// The constructor's parameters are matched to properties by name, ignoring case.
	/// </summary>
	[ExcludeDocumentation]
	public class GenericTypeConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Returns the constructor of the type marked with <see cref="DesignConstructorAttribute"/>, or null.
		/// </summary>
		private static ConstructorInfo GetDesignConstructor(Type type)
		{
			// Only public constructors are searched, and the first marked one reflection returns
			// is used.
			foreach (ConstructorInfo constructor in type.GetConstructors())
				if (constructor.IsDefined(typeof(DesignConstructorAttribute), false))
					return constructor;
			return null;
		}

		/// <summary>
		/// Finds the value of the property named like the parameter, ignoring case.
		/// </summary>
		private static bool TryGetValue(IDictionary values, string name, out object value)
		{
			foreach (DictionaryEntry entry in values)
			{
				// Each key is cast to string, so the table must have string keys; for example
				// parameter "width" matches property "Width".
				if (string.Compare((string)entry.Key, name, true, CultureInfo.InvariantCulture) == 0)
				{
					value = entry.Value;
					return true;
				}
			}
			value = null;
			return false;
		}

		private static object[] GetArguments(ConstructorInfo constructor, IDictionary values)
		{
			ParameterInfo[] parameters = constructor.GetParameters();
			object[] args = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				object value;
				// One unmatched parameter makes the whole result null, which both callers treat as
				// a signal to use the base converter.
				if (!TryGetValue(values, parameters[i].Name, out value))
					return null;
				args[i] = value;
			}
			return args;
		}

		private static IDictionary GetPropertyValues(object value)
		{
			Hashtable values = new Hashtable();
			foreach (PropertyInfo property in value.GetType().GetProperties())
				if (property.CanRead && property.GetIndexParameters().Length == 0)
					values[property.Name] = property.GetValue(value, null);
			return values;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor) && value != null)
			{
				ConstructorInfo constructor = GetDesignConstructor(value.GetType());
				if (constructor == null)
					constructor = value.GetType().GetConstructor(Type.EmptyTypes);
				if (constructor != null)
				{
					object[] args = GetArguments(constructor, GetPropertyValues(value));
					if (args != null)
						return new InstanceDescriptor(constructor, args);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			Type type = null;
			if (context != null && context.PropertyDescriptor != null)
			{
				object current = context.PropertyDescriptor.GetValue(context.Instance);
				// The current value's runtime type wins over the declared type, so a subclass held
				// in a base-typed property is rebuilt as that subclass.
				type = current != null ? current.GetType() : context.PropertyDescriptor.PropertyType;
			}
			if (type == null || propertyValues == null)
				return base.CreateInstance(context, propertyValues);
			ConstructorInfo constructor = GetDesignConstructor(type);
			if (constructor == null)
				return base.CreateInstance(context, propertyValues);
			object[] args = GetArguments(constructor, propertyValues);
			if (args == null)
				return base.CreateInstance(context, propertyValues);
			// Values are passed without conversion, so each must already fit its parameter's type
			// or Invoke throws.
			return constructor.Invoke(args);
		}
	}
}
