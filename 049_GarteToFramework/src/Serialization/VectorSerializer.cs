/*
 * Writes a Vector as one attribute of the form X;Y using XmlConvert, so the text does not depend
 * on culture; Vector(1.5, -2) becomes "1.5;-2".
 */
using System;
using System.Xml;
using System.ComponentModel;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Serialization
{
  [ExcludeDocumentation]
  public class VectorSerializer : XSerializer
  {
    public override object DeserializeFromAttribute(string value, TypeConverter converter)
    {
      // Splits at the first semicolon; text without one makes IndexOf return -1, and Substring
      // then throws ArgumentOutOfRangeException.
      int spacePos = value.IndexOf(";");
      string dataString1 = value.Substring(0,spacePos);
      string dataString2 = value.Substring(spacePos+1,value.Length-spacePos-1);
      return new Vector(XmlConvert.ToDouble(dataString1), XmlConvert.ToDouble(dataString2));
    }

    public override string SerializeToAttribute(object target, TypeConverter converter)
    {
      Vector vector=(Vector)target;
      return XmlConvert.ToString(vector.X)+";"+XmlConvert.ToString(vector.Y);
    }

    public override XSerializeMode GetSerializeMode()
    {
      return XSerializeMode.Attribute;
    }
  }
}
