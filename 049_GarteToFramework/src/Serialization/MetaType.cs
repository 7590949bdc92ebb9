/*
 * Describes how a Type is serialized: which of its public properties take part, each wrapped in
 * the shared MetaProperty from MetaPropertyProvider and keyed by name; which XSerializer handles
 * values of the type; and which TypeConverter goes with it. All the work is done in the
 * constructor, and the properties only return what it stored. The serializer instances are static
 * and shared by every MetaType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

using GarteTo.Framework.Drawing;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Serialization
{

  [ExcludeDocumentation]
  public class MetaType
  {
    #region Variables

    private static BuiltInTypeSerializer builtInTypeSerializer=new BuiltInTypeSerializer();

    private static ObjectSerializer      objectSerializer=new ObjectSerializer();
    private static CollectionSerializer  collectionSerializer=new CollectionSerializer();
    private static DictionarySerializer dictionarySerializer=new DictionarySerializer();
    private static ImageSerializer imageSerializer=new ImageSerializer();
    private static Int32Serializer       int32Serializer=new Int32Serializer();
    private static BooleanSerializer     booleanSerializer=new BooleanSerializer();
    private static FloatSerializer       floatSerializer=new FloatSerializer();
    private static DoubleSerializer      doubleSerializer=new DoubleSerializer();
    private static VectorSerializer      vectorSerializer=new VectorSerializer();
    private static ByteArraySerializer   byteArraySerializer=new ByteArraySerializer();
    private static ArraySerializer       arraySerializer=new ArraySerializer();

    private static UnknownTypeSerializer unknownTypeSerializer=new UnknownTypeSerializer();

    private TypeConverter converter;
    private XSerializer serializer;

    Hashtable properties = new Hashtable();
    private Type descriptedType;

    #endregion Variables

    #region Constructors and Destructor
    /// <summary>
    /// Initializes a new instance of the MetaType class.
    /// </summary>
    /// <param name="type"></param>
    public MetaType(System.Type type)
    // --------------------------------------------------------------------------
    {
      descriptedType=type;
      System.Reflection.PropertyInfo[] properties=type.GetProperties();

      // Types marked totally serializable take every public property except those on the skip
      // list; otherwise only properties carrying XSerializableAttribute are taken.
      if(TotallyXSerializableAttribute.IsTotallySerializable(type))
      {
        List<string> skipList=TotallyXSerializableAttribute.GetSerializationPropertySkipList(type);
        foreach(PropertyInfo info in properties)
        {
          if(skipList.IndexOf(info.Name)==-1)
          {
            // GetProperties can return two properties with one name, for example when a derived
            // class hides a base property with new; a read-only entry already stored is then
            // replaced by the later property, while a writable one stays.
            if(this.properties.ContainsKey(info.Name))
            {
              if(!(this.properties[info.Name] as MetaProperty).PropertyInfo.CanWrite)
                this.properties[info.Name]=MetaPropertyProvider.GetMetaProperty(info);
            }
            else
              this.properties.Add(info.Name, MetaPropertyProvider.GetMetaProperty(info));
          }
        }
      }
      else
      {	
        foreach (PropertyInfo info in properties)
        {
          XSerializableAttribute serializationAttribute = (XSerializableAttribute)Attribute.GetCustomAttribute(info, typeof(XSerializableAttribute));                
          if(serializationAttribute!=null)
            this.properties.Add(info.Name, MetaPropertyProvider.GetMetaProperty(info));
        }
      }

      // The checks run in order and the first match wins: an XSerializerAttribute on the type or a
      // base class overrides everything, byte[] is tested before the general array case even
      // though its BaseType is also System.Array, and int, bool, float and double are taken before
      // the catch-all value-type branch, which also covers string and Font.
      XSerializerAttribute serializerAttribute=(XSerializerAttribute)Attribute.GetCustomAttribute(type, typeof(XSerializerAttribute), true);
      if(serializerAttribute!=null)
        serializer=serializerAttribute.Serializer;
      else if(type.IsSubclassOf(typeof(Image))||type==typeof(Image))
        serializer=imageSerializer;
      else if(type==typeof(byte[]))
        serializer=byteArraySerializer;
      else if(type.BaseType==typeof(System.Array))
        serializer=arraySerializer;
      else if(type.GetInterface("IList")!=null)
        serializer=collectionSerializer;
      else if (type.GetInterface("IDictionary")!=null)
        serializer = dictionarySerializer;
      else if(type==typeof(object))
        serializer=unknownTypeSerializer;
      else if(type==typeof(int))
        serializer=int32Serializer;
      else if(type==typeof(bool))
        serializer=booleanSerializer;
      else if(type==typeof(float))
        serializer=floatSerializer;
      else if(type==typeof(double))
        serializer=doubleSerializer;
      else if(type==typeof(Vector))
        serializer=vectorSerializer;
      else if(type.IsValueType||type.Equals(typeof(string))||type.Equals(typeof(Font)))
        serializer=builtInTypeSerializer;
      else
        serializer=objectSerializer;

      converter = TypeDescriptor.GetConverter(type);

    }
    #endregion Constructors and Destructor
    #region Properties
    // -------------------------------------------------------------------------

    public TypeConverter Converter
    {
      get { return this.converter; }
    }

    public XSerializer Serializer
    {
      get { return this.serializer; }
    }

    public Type DescriptedType
    {
      get { return this.descriptedType; }
    }

    public Hashtable Properties
    {
      get { return properties; }
    }

    #endregion Properties
  }
}
