/*
 * Stores a string as its element's CDATA content: Deserialize steps past the start tag and reads
 * the text, and Serialize casts the target to string and writes one CDATA section.
 */
using System;
using System.Xml;

namespace GarteTo.Framework.Serialization
{
  [ExcludeDocumentation]
  public class TextCDataSerializer : XSerializer
  {
    public override XSerializeMode GetSerializeMode()
    {
      return XSerializeMode.Element;
    }

    public override void Deserialize(ref object target, XmlReader reader, Type type, XSerializationManager manager)
    {
      reader.ReadStartElement();
      target = reader.ReadString();
    }

    public override void Serialize(object target, XmlWriter writer, XSerializationManager manager)
    {
      writer.WriteCData((string)target);
    }
  }
}
