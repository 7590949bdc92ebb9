/*
 * Marks a property for serialization and says whether it is stored as a value or as an id
 * reference; the parameterless form leaves ReferenceMode at the enum's default value.
 */
using System;

namespace GarteTo.Framework.Serialization
{
  [AttributeUsage(AttributeTargets.Property)]
	public sealed class XSerializableAttribute : Attribute
  {
    public XSerializableAttribute()
    {
    }

    public XSerializableAttribute(ReferencePersistMode referenceMode)
    {
      this.referenceMode = referenceMode;
    }
    /// <summary>
    /// Gets a Generic instance of SerializationAttribute.
    /// </summary>
    public static XSerializableAttribute Yes
    {
      get { return yes; }
    }


    private static XSerializableAttribute yes = new XSerializableAttribute();

    private ReferencePersistMode referenceMode;

    public ReferencePersistMode ReferenceMode
    {
      get { return this.referenceMode; }
    }
    /// <summary>
    /// Matches any XSerializableAttribute, whatever its ReferenceMode.
    /// </summary>
    public override bool Match(object obj)
    {
      return obj is XSerializableAttribute;
    }

  }
}
