using System;
using System.ComponentModel;
using System.Xml;

namespace GarteTo.Framework.Serialization
{
	[ExcludeDocumentation]
	public class Int32Serializer : XSerializer
	{
		public override string SerializeToAttribute(object target, TypeConverter converter)
		{
			return XmlConvert.ToString((int)target);
		}

		public override object DeserializeFromAttribute(string value, TypeConverter converter)
		{
			// This throws FormatException on non-numeric text and OverflowException outside the
			// int range.
			return XmlConvert.ToInt32(value);
		}

		public override XSerializeMode GetSerializeMode()
		{
			return XSerializeMode.Attribute;
		}
	}
}
