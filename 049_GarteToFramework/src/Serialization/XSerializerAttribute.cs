using System;

namespace GarteTo.Framework.Serialization
{
	/// <summary>
	/// Names the serializer that writes and reads a type or a property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property)]
	[ExcludeDocumentation]
	public class XSerializerAttribute : Attribute
	{
		private XSerializer serializer;

		/// <summary>
		/// Initializes a new instance of the <see cref="XSerializerAttribute"/> class.
		/// </summary>
		/// <param name="serializerType">A type derived from <see cref="XSerializer"/> with a public parameterless constructor.</param>
		public XSerializerAttribute(Type serializerType)
		{
			if (serializerType == null)
				throw ExceptionBuilder.ArgumentNull("serializerType");
			if (!typeof(XSerializer).IsAssignableFrom(serializerType))
				throw ExceptionBuilder.TypeMustBeDerrivedFrom(typeof(XSerializer).Name);
			this.serializer = (XSerializer)Activator.CreateInstance(serializerType);
		}

		/// <summary>
		/// Gets the serializer.
		/// </summary>
		public XSerializer Serializer
		{
			get { return serializer; }
		}
	}
}
