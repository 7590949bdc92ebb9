/*
 * Writes an array to XML as one Item child per element and reads it back, passing each element to
 * the serializer that XSerializationManager returns for its runtime type. Deserialize relies on
 * the elementtype and length attributes written by Serialize to rebuild an array of the right type
 * and size, and the id attributes let the manager map shared objects.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Serialization
{
	/// <exclude />
	[ExcludeDocumentation]
	public class ArraySerializer:XSerializer
	{
		public override XSerializeMode GetSerializeMode()
		{
			return XSerializeMode.Element;
		}

		public override void Serialize(object target, XmlWriter writer, XSerializationManager manager)
		{
			IList targetComplex = target as IList;
			if (targetComplex == null)
				throw ExceptionBuilder.ArgumentMustImplementInterface("target",typeof(IList));

			// GetElementType gives the array's element type; its name and the count are stored so
			// the reader can allocate the array before reading any items.
			Type elementType = target.GetType().GetElementType();
			writer.WriteAttributeString("elementtype",elementType.FullName);
			writer.WriteAttributeString("length",targetComplex.Count.ToString());

			XSerializer xSerializer;
			foreach (object item in targetComplex)
			{
				writer.WriteStartElement("Item");
				// A null element is written as an empty Item with no type attribute, which
				// Deserialize reads as a skipped slot.
				if (item == null)
				{
					writer.WriteEndElement();
					continue;
				}

				writer.WriteAttributeString("id",manager.GetObjectID(item).ToString());
				writer.WriteAttributeString("type",item.GetType().FullName);
				xSerializer = XSerializationManager.GetSerializer(item.GetType());

				if (xSerializer.GetSerializeMode() == XSerializeMode.Attribute)
					writer.WriteAttributeString("value",
						xSerializer.SerializeToAttribute(item,TypeDescriptor.GetConverter(item.GetType())) );
				else
					xSerializer.Serialize(item,writer,manager);

				writer.WriteEndElement();
			}
		}

		public override void Deserialize(ref object target, XmlReader reader, Type type, XSerializationManager manager)
		{
			reader.MoveToElement();

			// An empty element has no Item children, so the result is a zero-length array of the
			// stored element type.
			if (reader.IsEmptyElement)
				target = Array.CreateInstance(TypeUtilities.FindType(reader.GetAttribute("elementtype")),0);
			if (!reader.IsEmptyElement)
			{
				int length = int.Parse(reader.GetAttribute("length"));
				Type elementType = TypeUtilities.FindType(reader.GetAttribute("elementtype"));
				target = Array.CreateInstance(elementType,length);

				IList ilist = target as IList;
				if (ilist == null)
					throw ExceptionBuilder.ArgumentMustImplementInterface("target",typeof(IList));

				int index = 0;
				// Reads Item children until the first EndElement, which closes the array element,
				// and fills the slots in document order.
				while(reader.Read())
				{
					if (reader.NodeType == XmlNodeType.EndElement)
						return;

					if (reader.NodeType == XmlNodeType.Element)
					{
						object value = null;
						// No type attribute marks a null element, so its slot stays null and the
						// index moves on.
						if (reader.GetAttribute("type") == null)
						{
							index++;
							continue;
						}

						Type itemType = TypeUtilities.FindType(reader.GetAttribute("type"));
						string refID = reader.GetAttribute("id");

						XSerializer xSerializer = XSerializationManager.GetSerializer(itemType);
						if (xSerializer.GetSerializeMode() == XSerializeMode.Attribute)
							value = xSerializer.DeserializeFromAttribute(reader.GetAttribute("value"), TypeDescriptor.GetConverter(itemType) );
						else
							xSerializer.Deserialize(ref value,reader,itemType,manager);

						try
						{
							ilist[index++] = value;
						}
						catch(ArgumentException)//if the right add method could not be found
						{
							System.Reflection.MethodInfo[] methods = target.GetType().GetMethods();
							for(int i = 0;i < methods.Length;i++)
							{
								if (methods[i].Name == "Add" && methods[i].GetParameters().Length == 1 && methods[i].GetParameters()[0].ParameterType == value.GetType())
								{
									methods[i].Invoke(ilist,new object[]{value} );
									break;
								}
							}
						}

						if (refID != null && refID != string.Empty)
						{
							int id = int.Parse(refID);
							manager.RegisterObjectID(value,id);
						}
					}
				}
			}
		}
	}
}
