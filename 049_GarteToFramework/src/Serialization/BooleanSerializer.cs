using System;
using System.ComponentModel;
using System.Xml;

namespace GarteTo.Framework.Serialization
{
	[ExcludeDocumentation]
	public class BooleanSerializer : XSerializer
	{
		public override string SerializeToAttribute(object target, TypeConverter converter)
		{
			// XmlConvert writes lower-case "true" or "false" regardless of culture.
			return XmlConvert.ToString((bool)target);
		}

		public override object DeserializeFromAttribute(string value, TypeConverter converter)
		{
			// This accepts "true", "false", "1" and "0" and throws FormatException on anything
			// else.
			return XmlConvert.ToBoolean(value);
		}

		public override XSerializeMode GetSerializeMode()
		{
			return XSerializeMode.Attribute;
		}
	}
}
