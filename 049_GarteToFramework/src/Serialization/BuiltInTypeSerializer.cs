using System;
using System.ComponentModel;

namespace GarteTo.Framework.Serialization
{
	/// <summary>
	/// Writes value types, strings and fonts to attributes through their type converters, in
	/// the invariant culture.
	/// </summary>
	[ExcludeDocumentation]
	public class BuiltInTypeSerializer : XSerializer
	{
		public override string SerializeToAttribute(object target, TypeConverter converter)
		{
			if (target is string)
				return (string)target;
			return converter.ConvertToInvariantString(target);
		}

		public override object DeserializeFromAttribute(string value, TypeConverter converter)
		{
			return converter.ConvertFromInvariantString(value);
		}

		public override XSerializeMode GetSerializeMode()
		{
			return XSerializeMode.Attribute;
		}
	}
}
