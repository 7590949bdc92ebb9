/*
 * Reads and writes an object as an XML element, with simple properties as attributes and complex
 * ones as child elements. Deserialize obtains an instance, either new or the one passed in, and
 * keeps it on the manager's object stack while its members are read. It applies attributes before
 * child elements and links reference-mode properties by id, either at once or through the
 * manager's pending list. Serialize writes every attribute before any child element and tags each
 * child with type and id attributes for the reader.
 */
using System;
using System.Collections;
using System.Xml;
using System.Reflection;
using System.ComponentModel;

using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Serialization
{
  [ExcludeDocumentation]
  public class ObjectSerializer : XSerializer
  {
    #region Variables
    // -------------------------------------------------------------------------
    private const string typeAttributeName="type";

    #endregion Variables

    #region Methods


    // ------------------------------------------------------------------------------
    public override void Deserialize(ref object target, XmlReader reader, Type type, XSerializationManager manager)
    // ------------------------------------------------------------------------------
    {
      object obj=null;

      // A new instance is made when there is no target, for elements named Item, when the
      // manager's object stack is empty, or when the element's property may be recreated on the
      // type of the first stacked object; otherwise the target is filled in place.
      if(target==null || reader.Name=="Item" || (manager.SerializingObjects.Count==0) || DoNotRecreatePropertyObjectAttribute.IsPropertyRecreateable(manager.SerializingObjects[0].GetType(), reader.Name))
      {
        // Creation tries a UseFactoryAttribute factory, then a public parameterless constructor,
        // then the existing target; if none applies, SerializationException is thrown.
        IObjectFactory factory=UseFactoryAttribute.GetFactory(type);
        if(factory!=null)
        {
          try
          {
            obj=factory.Create(manager.SerializingObjects.Count>0 ? manager.SerializingObjects[0] : null);
          }
          catch(Exception exception)
          {
            throw new SerializationException(null, type, null, null, "Object creation failed", exception);
          }
        }
        else if(type.GetConstructor(new Type[0])!=null)
        {
          try
          {
            obj=Activator.CreateInstance(type);
          }
          catch(Exception exception)
          {
            throw new SerializationException(null, type, null, null, "Object creation failed", exception);
          }
        }
        else if(target!=null)
        {
          obj=target;
        }
        else
          throw new SerializationException(null, type, null, null, "Constructor not found");
      }
      else
      {
        obj=target;
      }

      // BeginInit here and EndInit at the end bracket every property assignment made below.
      ISupportInitialize iSupportInitialize=obj as ISupportInitialize;
      if(iSupportInitialize!=null)
        iSupportInitialize.BeginInit();

      Hashtable properties=XSerializationManager.GetProperties(obj);
      manager.PushSerializationObject(obj);

      while(reader.MoveToNextAttribute())
      {
        // The type and id attributes describe the element itself, not a property; attributes with
        // no matching property are ignored.
        if(reader.Name!=typeAttributeName && reader.Name!="id")
        {
          MetaProperty property=(MetaProperty)properties[reader.Name];

          if(property!=null)
          {
            if (property.ReferenceMode == ReferencePersistMode.Entity)
            {
              property.SetValue(obj, XSerializationManager.GetSerializer(property.PropertyInfo.PropertyType, property).DeserializeFromAttribute(reader.Value, property.Converter));
            }
            else
            {
              // Other modes store an integer id, and int.Parse throws on anything else; if
              // GetObjectByID already knows the object it is assigned at once, but only to a
              // writable property, otherwise the assignment is queued with AddPendingReference.
              int RefID = int.Parse(reader.Value);
              object referencedObject = manager.GetObjectByID(RefID);
              if (referencedObject != null)
              {
                if (property.PropertyInfo.CanWrite)
                  property.SetValue(obj, referencedObject);
              }
              else
                manager.AddPendingReference(obj, property, RefID);
            }
          }
        }
      }

      reader.MoveToElement();

      if(!reader.IsEmptyElement)
      {
        bool nameFixed=false;

        // nameFixed marks that Skip has already left the reader on the next node, so the Read at
        // the top of the loop must not run again.
        while(!reader.EOF)
        {
          if(!nameFixed)
            reader.Read();

          nameFixed=false;
          
          // An end element here is this object's closing tag; text, whitespace and other node
          // kinds are passed over by the next Read.
          if(reader.NodeType==XmlNodeType.EndElement)
            break;

          if(reader.NodeType==XmlNodeType.Element)
          {
            string elementName=reader.Name;

            MetaProperty property=(MetaProperty)properties[elementName];

            if(property!=null)
            {
              bool   readOnly=!property.PropertyInfo.CanWrite;
              System.Type      propType=null;
              string     typeAttribute=null;

              // A writable property needs a type attribute naming the concrete type to create; a
              // read-only one is filled in place, so its declared type is used.
              if(!readOnly)
              {
                typeAttribute=reader.GetAttribute(typeAttributeName);
                if(typeAttribute==null || typeAttribute.Length==0)
                  throw new SerializationException(obj, type, elementName, null, "Element property type attribute not found");

                propType=TypeUtilities.FindType(typeAttribute);
              }
              else
                propType=property.PropertyInfo.PropertyType;
            
              if(propType==null)
                throw new SerializationException(obj, type, elementName, typeAttribute, "Element property type not found");

              // For example, a property declared as a base class accepts a type attribute naming a
              // subclass, but a type outside that hierarchy throws.
              if(!property.PropertyInfo.PropertyType.IsAssignableFrom(propType))
                throw new SerializationException(obj, type, elementName, typeAttribute, "Element property type does not match the property");
            
              string id=reader.GetAttribute("id");
              object currentValue=property.GetValue(obj);
              object targetValue=currentValue;
              XSerializationManager.GetSerializer(propType,property).Deserialize(ref targetValue, reader, propType, manager);

              if(property.PropertyInfo.CanWrite)
              {
                // Writes back only when there was no value, the nested serializer returned a
                // different instance, or the property is marked recreatable.
                if(currentValue==null || targetValue!=currentValue || DoNotRecreatePropertyObjectAttribute.IsPropertyRecreateable(obj.GetType(), property.Name))
                {
                  property.SetValue(obj, targetValue);
                }
              }
              
              // Registering the id lets later GetObjectByID lookups find this object.
              if(id!=null && id.Length!=0)
              {
                int intid=int.Parse(id);
                manager.RegisterObjectID(targetValue, intid);
              }
            }
            else
            {
              // An unknown element is passed over: the exception is caught at once, and Skip moves
              // past the whole element.
              try
              {
                throw new SerializationException(obj, type, elementName, null, "Element property not found");
              }
              catch
              {
              }

              reader.Skip();
              nameFixed=true;
            }
          }
        }
      }

      manager.PopSerializationObject();

      if(iSupportInitialize!=null)
        iSupportInitialize.EndInit();
      
      target = obj;
    }


    public override void Serialize(object target, XmlWriter writer, XSerializationManager manager)
    {
      if(target.GetType().IsGenericType)
        throw new InvalidOperationException(string.Format("{0} is invalid type. Do not serialize Generics! Wrap them.", target.GetType()));
      
      Hashtable properties=XSerializationManager.GetProperties(target);

      // Two passes are needed because XmlWriter accepts attributes only before an element's first
      // child; this pass writes reference-mode ids and attribute-mode values, and null values are
      // left out entirely.
      foreach (MetaProperty property in properties.Values)
      {
        if (property.NeedSerialize(target))
        {
          object val = null;
          
          val = property.GetValue(target);

          if(val != null)
          {
            if (property.ReferenceMode == ReferencePersistMode.Reference)
              writer.WriteAttributeString(property.Name, manager.GetObjectID(val).ToString());
            else
            {
              XSerializer serializer = XSerializationManager.GetSerializer(property.PropertyInfo.PropertyType,property);
              
              if(serializer.GetSerializeMode()==XSerializeMode.Attribute)
              {
                writer.WriteAttributeString(property.Name, serializer.SerializeToAttribute(val, property.Converter));
              }
            }
          }
        }
      }

      foreach (MetaProperty property in properties.Values)
      {
        if (property.NeedSerialize(target))
        {
          XSerializer serializer=XSerializationManager.GetSerializer(property.PropertyInfo.PropertyType,property);
          
          if(serializer.GetSerializeMode()==XSerializeMode.Element && property.ReferenceMode == ReferencePersistMode.Entity)
          {
            object val=property.GetValue(target);
            
            if(val!=null)
            {
              writer.WriteStartElement(property.Name);
              // The type attribute carries the runtime type's full name, which Deserialize
              // resolves with TypeUtilities.FindType; the id lets references elsewhere point at
              // this value.
              writer.WriteAttributeString(typeAttributeName, val.GetType().FullName);
              writer.WriteAttributeString("id", manager.GetObjectID(val).ToString());                          
              serializer.Serialize(val, writer, manager);
              writer.WriteEndElement();
            }
          }
        }
      }
    }


    /// <summary>
    /// Gets a <see cref="XSerializeMode"/> value that specifies whether the serializer serializes the type to an element or an attribute.
    /// </summary>
    /// <value>
    /// One of the <see cref="XSerializeMode"/> values that specifies whether the serializer serializes the type to an element or an attribute.
    /// </value>
    public override XSerializeMode GetSerializeMode()
    // ------------------------------------------------------------------------------
    {
      return XSerializeMode.Element;      
    }

    #endregion Methods
  }
}
