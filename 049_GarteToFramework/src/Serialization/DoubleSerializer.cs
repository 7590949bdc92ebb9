using System;
using System.ComponentModel;
using System.Xml;

namespace GarteTo.Framework.Serialization
{
	[ExcludeDocumentation]
	public class DoubleSerializer : XSerializer
	{
		public override string SerializeToAttribute(object target, TypeConverter converter)
		{
			return XmlConvert.ToString((double)target);
		}

		public override object DeserializeFromAttribute(string value, TypeConverter converter)
		{
			return XmlConvert.ToDouble(value);
		}

		public override XSerializeMode GetSerializeMode()
		{
			return XSerializeMode.Attribute;
		}
	}
}
