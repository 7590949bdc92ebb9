/*
 * Rebuilds a fill for the designer by creating a fresh instance of the current value's runtime
 * type, setting writable properties from the supplied dictionary and copying items of read-only
 * list properties from the old value.
 */
using System.Collections;
using System;
using System.Reflection;
using System.ComponentModel;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Drawing.Design
{
	/// <summary>
	/// For internal use only. 
	/// Support converting to InstanceDescriptor for XXXFill classes.
	/// </summary>
	[ExcludeDocumentation]
	public class FillTypeConverter : GenericTypeConverter
	{
		/// <summary>
		/// Creates new object
		/// </summary>
		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// The old value comes from the described property on the edited instance; a null value
			// yields null.
			object value = context.PropertyDescriptor.GetValue(context.Instance);
			if (value == null)
				return null;
			Type type = value.GetType();
			object newInstance;
			if (type.IsClass)
			{
				// Class types are built through their public parameterless constructor.
				newInstance = type.GetConstructor(new Type[] { }).Invoke(null);
			}
			else
			{
				newInstance = Activator.CreateInstance(type);
			}
			PropertyInfo[] properties = type.GetProperties();
			foreach (PropertyInfo prop in properties)
			{
				if (prop.CanWrite)
				{
					// Writable properties missing from the dictionary keep the new instance's
					// defaults; continue skips the list copy below.
					if (propertyValues.Contains(prop.Name))
						prop.SetValue(newInstance, propertyValues[prop.Name], null);
					continue;
				}
				// Read-only properties are copied only when both old and new values are IList, by
				// appending each old item.
				IList oldList = prop.GetValue(value, new object[0]) as IList;
				IList newList = prop.GetValue(newInstance, new object[0]) as IList;
				if (oldList != null && newList != null)
				{
					foreach (object o in oldList)
					{
						newList.Add(o);
					}
				}
			}
			return newInstance;
		}

	}
}
