using System;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Serialization
{
	/// <summary>
	/// Writes the items of a list as Item elements, each with its type and id.
	/// </summary>
	[ExcludeDocumentation]
	public class CollectionSerializer : XSerializer
	{
		public override XSerializeMode GetSerializeMode()
		{
			return XSerializeMode.Element;
		}

		/// <summary>
		/// Writes one value as an element; shared with the dictionary serializer.
		/// </summary>
		internal static void WriteItem(string elementName, object item, XmlWriter writer, XSerializationManager manager)
		{
			writer.WriteStartElement(elementName);
			if (item != null)
			{
				writer.WriteAttributeString("id", manager.GetObjectID(item).ToString());
				writer.WriteAttributeString("type", item.GetType().FullName);
				XSerializer serializer = XSerializationManager.GetSerializer(item.GetType());
				if (serializer.GetSerializeMode() == XSerializeMode.Attribute)
					writer.WriteAttributeString("value", serializer.SerializeToAttribute(item, TypeDescriptor.GetConverter(item.GetType())));
				else
					serializer.Serialize(item, writer, manager);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads one value written by <see cref="WriteItem"/>; the reader stands on its element.
		/// </summary>
		internal static object ReadItem(XmlReader reader, XSerializationManager manager)
		{
			string typeName = reader.GetAttribute("type");
			if (typeName == null)
			{
				MoveToEndElement(reader);
				return null;
			}
			Type itemType = TypeUtilities.FindType(typeName);
			if (itemType == null)
				throw new SerializationException(null, null, reader.Name, typeName, "Element type not found");
			string refID = reader.GetAttribute("id");

			object value = null;
			XSerializer serializer = XSerializationManager.GetSerializer(itemType);
			if (serializer.GetSerializeMode() == XSerializeMode.Attribute)
			{
				value = serializer.DeserializeFromAttribute(reader.GetAttribute("value"), TypeDescriptor.GetConverter(itemType));
				MoveToEndElement(reader);
			}
			else
				serializer.Deserialize(ref value, reader, itemType, manager);

			if (refID != null && refID.Length != 0)
				manager.RegisterObjectID(value, int.Parse(refID));
			return value;
		}

		/// <summary>
		/// Leaves the reader on the end of the current element, as the element serializers do.
		/// </summary>
		private static void MoveToEndElement(XmlReader reader)
		{
			reader.MoveToElement();
			if (reader.IsEmptyElement)
				return;
			int depth = reader.Depth;
			while (reader.Read() && !(reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth))
			{
			}
		}

		public override void Serialize(object target, XmlWriter writer, XSerializationManager manager)
		{
			IList list = target as IList;
			if (list == null)
				throw ExceptionBuilder.ArgumentMustImplementInterface("target", typeof(IList));
			foreach (object item in list)
				WriteItem("Item", item, writer, manager);
		}

		public override void Deserialize(ref object target, XmlReader reader, Type type, XSerializationManager manager)
		{
			if (target == null)
				target = Activator.CreateInstance(type);
			IList list = target as IList;
			if (list == null)
				throw ExceptionBuilder.ArgumentMustImplementInterface("target", typeof(IList));
			// The stored items replace what the list held.
			list.Clear();

			reader.MoveToElement();
			if (reader.IsEmptyElement)
				return;
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.EndElement)
					return;
				if (reader.NodeType == XmlNodeType.Element)
					list.Add(ReadItem(reader, manager));
			}
		}
	}
}
