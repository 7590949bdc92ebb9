using System;
using System.ComponentModel;
using System.Xml;

namespace GarteTo.Framework.Serialization
{
	[ExcludeDocumentation]
	public class FloatSerializer : XSerializer
	{
		public override string SerializeToAttribute(object target, TypeConverter converter)
		{
			// XmlConvert ignores culture and writes INF, -INF and NaN, so the text reads back with
			// ToSingle.
			return XmlConvert.ToString((float)target);
		}

		public override object DeserializeFromAttribute(string value, TypeConverter converter)
		{
			return XmlConvert.ToSingle(value);
		}

		public override XSerializeMode GetSerializeMode()
		{
			return XSerializeMode.Attribute;
		}
	}
}
