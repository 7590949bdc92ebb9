/*
 * Attribute placed on a type to say which of its properties are recreatable. GetValue reads it
 * from the type without inheritance, and the static IsPropertyRecreateable treats a type without
 * the attribute as recreatable for every property.
 */
using System;
using System.Collections.Generic;

namespace GarteTo.Framework.Serialization
{
	public class DoNotRecreatePropertyObjectAttribute:Attribute
	{
		private List<string> _propertiesList = new List<string>();

		public DoNotRecreatePropertyObjectAttribute(string[] skipPropertiesList)
		{
			allProperties = false;
			_propertiesList.AddRange(skipPropertiesList);
		}

		public DoNotRecreatePropertyObjectAttribute()
		{
			
		}


		public static DoNotRecreatePropertyObjectAttribute GetValue(Type source)
		{
			object[] attributes = source.GetCustomAttributes(typeof(DoNotRecreatePropertyObjectAttribute),false);
			if (attributes.Length > 0)
				return attributes[0] as DoNotRecreatePropertyObjectAttribute;
			return null;
		}

		private bool allProperties = true;

		public bool IsPropertyRecreateable(string propertyName)
		{
			// With the parameterless constructor allProperties stays true, so every name yields
			// false; with a list, only names absent from that list yield true.
			return !allProperties && _propertiesList.IndexOf(propertyName) < 0;
		}

		public static bool IsPropertyRecreateable(Type type,string propertyName)
		{
			DoNotRecreatePropertyObjectAttribute value = GetValue(type);
			return value == null || value.IsPropertyRecreateable(propertyName);
		}
	}
}
