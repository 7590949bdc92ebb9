/*
 * Handles values whose declared type is object by using the serializer for the value's runtime
 * type. On writing, attribute-mode serializers put their text in a value attribute and the others
 * write as usual. On reading, the runtime type comes from the element's type attribute, which
 * ObjectSerializer writes on each child element.
 */
using System;
using System.Xml;

using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Serialization
{
  [ExcludeDocumentation]
  public class UnknownTypeSerializer : XSerializer
  {
    public override void Deserialize(ref object target, XmlReader reader, Type type, XSerializationManager manager)
    {
      // A missing or unresolvable type attribute raises the framework's unknown-type exception.
      Type realType = TypeUtilities.FindType(reader.GetAttribute("type"));
      if(realType==null)
        throw FrameworkExceptionBuilder.UnknowType();
      
      MetaType metaType     = XSerializationManager.GetMetaType(realType);
      XSerializer serializer = XSerializationManager.GetSerializer(realType);
      
      // The real type's MetaType supplies the TypeConverter for the attribute text.
      if(serializer.GetSerializeMode()==XSerializeMode.Attribute)
        target = serializer.DeserializeFromAttribute(reader.GetAttribute("value"), metaType.Converter);
      else
        serializer.Deserialize(ref target, reader, realType, manager);
    }

    public override void Serialize(object target, XmlWriter writer, XSerializationManager manager)
    {
      XSerializer serializer = XSerializationManager.GetSerializer(target.GetType());
      MetaType metaType = XSerializationManager.GetMetaType(target.GetType());
      
      if(serializer.GetSerializeMode()==XSerializeMode.Attribute)
        writer.WriteAttributeString("value", serializer.SerializeToAttribute(target, metaType.Converter));
      else
        serializer.Serialize(target, writer, manager);
    }

    public override XSerializeMode GetSerializeMode()
    {
      return XSerializeMode.Element;
    }
  }
}
