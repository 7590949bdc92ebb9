/*
 * Base for per-type XML serializers. Each method throws NotSupportedException unless a subclass
 * overrides it, so a subclass overrides only the paths its mode uses.
 */
using System;
using System.ComponentModel;
using System.Xml;

namespace GarteTo.Framework.Serialization
{
	/// <exclude />
	[ExcludeDocumentation]
	public abstract class XSerializer
	{
		public virtual void Serialize(object target, XmlWriter writer, XSerializationManager manager)
		{
			throw new NotSupportedException();
		}

		public virtual void Deserialize(ref object target, XmlReader reader, Type type, XSerializationManager manager)
		{
			throw new NotSupportedException();
		}

		public virtual string SerializeToAttribute(object target, TypeConverter converter)
		{
			throw new NotSupportedException();
		}

		public virtual object DeserializeFromAttribute(string value, TypeConverter converter)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Callers such as ArraySerializer use this result to choose between SerializeToAttribute
		/// and Serialize.
		/// </summary>
		public virtual XSerializeMode GetSerializeMode()
		{
			throw new NotSupportedException();
		}
	}
}
