using System;
using System.ComponentModel;

namespace GarteTo.Framework.Serialization
{
	/// <summary>
	/// Writes byte arrays to attributes in base64.
	/// </summary>
	[ExcludeDocumentation]
	public class ByteArraySerializer : XSerializer
	{
		public override string SerializeToAttribute(object target, TypeConverter converter)
		{
			return Convert.ToBase64String((byte[])target);
		}

		public override object DeserializeFromAttribute(string value, TypeConverter converter)
		{
			// Text that is not base64 throws FormatException; an empty string gives an empty
			// array.
			return Convert.FromBase64String(value);
		}

		public override XSerializeMode GetSerializeMode()
		{
			return XSerializeMode.Attribute;
		}
	}
}
