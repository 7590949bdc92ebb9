using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GarteTo.Framework.Windows.Forms.Design
{
	/// <summary>
	/// TypeWrapAttribute determines wrapper object for argument.
	/// </summary>
	public class TypeWrapAttribute : Attribute
	{
		private Type[] sourceType;

		private Type[] wrapType;

		/// <summary>
		/// Create list for one wrapper object.
		/// </summary>
		/// <param name="source">Source argument type.</param>
		/// <param name="wrap">Wrapper type.</param>
		public TypeWrapAttribute(Type source, Type wrap)
		{
			sourceType = new Type[] { source };
			wrapType = new Type[] { wrap };
		}

		/// <summary>
		/// Create list for many wrapper objects.
		/// </summary>
		public TypeWrapAttribute(params object[] wraps)
		{
			sourceType = new Type[wraps.Length];
			wrapType = new Type[wraps.Length];
			for (int i = 0; i < wraps.Length; i++)
			{
				// Each entry must be a Type[] of two: source at index 0, wrapper at index 1.
				// Another shape throws.
				Type[] item = wraps[i] as Type[];
				sourceType[i] = item[0];
				wrapType[i] = item[1];
			}
		}

		private void AddToDictionary(Dictionary<Type, Type> dictionary)
		{
			for (int i = 0; i < sourceType.Length; i++)
			{
				// A source type repeated across attributes on one property makes Dictionary.Add
				// throw.
				dictionary.Add(sourceType[i], wrapType[i]);
			}
		}

		/// <summary>
		/// Return wrapper list for property.
		/// </summary>
		/// <param name="controlProperty">Editing control property.</param>
		/// <returns>Wrapper list.</returns>
		public static Dictionary<Type, Type> GetWrapList(PropertyDescriptor controlProperty)
		{
			// Merges every TypeWrapAttribute on the property into one map from source type to
			// wrapper type; empty when none are present.
			Dictionary<Type, Type> wrapList = new Dictionary<Type, Type>();
			foreach (Attribute attribute in controlProperty.Attributes)
			{
				if (attribute is TypeWrapAttribute)
				{
					(attribute as TypeWrapAttribute).AddToDictionary(wrapList);
				}
			}
			return wrapList;
		}
	}
}
