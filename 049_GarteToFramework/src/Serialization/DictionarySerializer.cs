using System;
using System.Collections;
using System.Xml;

namespace GarteTo.Framework.Serialization
{
	/// <summary>
	/// Writes the entries of a dictionary as Item elements holding a Key and a Value element.
	/// </summary>
	[ExcludeDocumentation]
	public class DictionarySerializer : XSerializer
	{
		public override XSerializeMode GetSerializeMode()
		{
			return XSerializeMode.Element;
		}

		public override void Serialize(object target, XmlWriter writer, XSerializationManager manager)
		{
			IDictionary dictionary = target as IDictionary;
			if (dictionary == null)
				throw ExceptionBuilder.ArgumentMustImplementInterface("target", typeof(IDictionary));
			// Each entry becomes one Item with a Key and a Value, in the dictionary's enumeration
			// order.
			foreach (DictionaryEntry entry in dictionary)
			{
				writer.WriteStartElement("Item");
				CollectionSerializer.WriteItem("Key", entry.Key, writer, manager);
				CollectionSerializer.WriteItem("Value", entry.Value, writer, manager);
				writer.WriteEndElement();
			}
		}

		public override void Deserialize(ref object target, XmlReader reader, Type type, XSerializationManager manager)
		{
			// With no instance given, the type must have a public parameterless constructor.
			if (target == null)
				target = Activator.CreateInstance(type);
			IDictionary dictionary = target as IDictionary;
			if (dictionary == null)
				throw ExceptionBuilder.ArgumentMustImplementInterface("target", typeof(IDictionary));
			// Existing entries are dropped, so the result holds only what the XML contains.
			dictionary.Clear();
			ILegacyDictionary legacy = target as ILegacyDictionary;

			reader.MoveToElement();
			// A self-closed element has no end tag, so reading on would run past it into the
			// following nodes.
			if (reader.IsEmptyElement)
				return;
			while (reader.Read())
			{
				// The end tag of the dictionary element stops reading and leaves the reader on it.
				if (reader.NodeType == XmlNodeType.EndElement)
					return;
				if (reader.NodeType != XmlNodeType.Element)
					continue;

				object key = null;
				object value = null;
				// For an empty Item, or one without Key or Value, the missing part is added as
				// null.
				if (!reader.IsEmptyElement)
				{
					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.EndElement)
							break;
						if (reader.NodeType != XmlNodeType.Element)
							continue;
						// Unknown child elements are skipped whole, including anything nested
						// inside them.
						if (reader.Name == "Key")
							key = CollectionSerializer.ReadItem(reader, manager);
						else if (reader.Name == "Value")
							value = CollectionSerializer.ReadItem(reader, manager);
						else
							reader.Skip();
					}
				}
				// A dictionary that can refuse an entry takes it through TryAddObject.
				if (legacy != null)
					legacy.TryAddObject(key, value);
				else
					dictionary.Add(key, value);
			}
		}
	}
}
