using System;
using System.Collections.Generic;

namespace GarteTo.Framework.Serialization
{
	/// <summary>
	/// Помечает класс, все свойства которого сериализуются, кроме указанных.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class TotallyXSerializableAttribute:Attribute
	{
		private List<string> _skipPropertiesList = new List<string>();

		/// <summary>
		/// Создает атрибут с перечнем пропускаемых свойств.
		/// </summary>
		public TotallyXSerializableAttribute(params string[] skipPropertiesList)
		{
			_skipPropertiesList.AddRange(skipPropertiesList);
		}

		/// <summary>
		/// Создает атрибут без пропускаемых свойств.
		/// </summary>
		public TotallyXSerializableAttribute()
		{
		}

		/// <summary>
		/// Properties whose values follow from other properties; they are skipped like the
		/// properties given to the constructor.
		/// </summary>
		public string[] TrackAssosiatedProperties
		{
			// The setter appends rather than replaces, so a named-argument value adds to the
			// constructor's list. The getter returns a new array.
			get { return _skipPropertiesList.ToArray(); }
			set { _skipPropertiesList.AddRange(value); }
		}

		private static TotallyXSerializableAttribute GetValue(Type source)
		{
			// Inherit is false, so a derived class without its own attribute is not totally
			// serializable.
			object[] attributes = source.GetCustomAttributes(typeof(TotallyXSerializableAttribute),false);

			if (attributes.Length > 0)
				return attributes[0] as TotallyXSerializableAttribute;
            
			return null;
		}

		public static bool IsTotallySerializable(Type source)
		{
			TotallyXSerializableAttribute value = GetValue(source);
			return !(value == null);
		}

		public static List<string> GetSerializationPropertySkipList(Type source)
		{
			TotallyXSerializableAttribute value = GetValue(source);
			// Call only for a type where IsTotallySerializable is true; otherwise value is null
			// and this line throws NullReferenceException.
			return value._skipPropertiesList;
		}
	}
}
