using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Serialization
{
	/// <summary>
	/// Saves object graphs as XML and loads them back. Each object written as an element gets an
	/// id; properties marked with <see cref="ReferencePersistMode.Reference"/> store only that id
	/// and are linked to the object when it is read.
	/// </summary>
	public class XSerializationManager : IXSerializationManager
	{
		/// <summary>
		/// The name of the root element.
		/// </summary>
		private const string rootElementName = "XSerializer";

		/// <summary>
		/// The version of the format, written on the root element; the report designer takes a
		/// file without it for one of an earlier format and converts it.
		/// </summary>
		public const string FormatVersion = "6.0";

		/// <summary>
		/// Meta types by described type, shared by all managers.
		/// </summary>
		private static Hashtable metaTypes = new Hashtable();

		/// <summary>
		/// Compares objects by reference, so objects that are equal by value keep their own ids.
		/// </summary>
		private class ReferenceComparer : IEqualityComparer
		{
			public new bool Equals(object x, object y)
			{
				return object.ReferenceEquals(x, y);
			}

			public int GetHashCode(object obj)
			{
				return RuntimeHelpers.GetHashCode(obj);
			}
		}

		private Hashtable objectIDs = new Hashtable(new ReferenceComparer());
		private Hashtable objectsByID = new Hashtable();
		private List<Reference> pendingReferences = new List<Reference>();
		private List<object> serializingObjects = new List<object>();
		private int nextID = 1;

		/// <summary>
		/// Initializes a new instance of the <see cref="XSerializationManager"/> class.
		/// </summary>
		public XSerializationManager()
		{
		}

		#region Meta data

		/// <summary>
		/// Gets the cached description of the type.
		/// </summary>
		public static MetaType GetMetaType(Type type)
		{
			if (type == null)
				throw ExceptionBuilder.ArgumentNull("type");
			lock (metaTypes.SyncRoot)
			{
				MetaType metaType = (MetaType)metaTypes[type];
				if (metaType == null)
				{
					metaType = new MetaType(type);
					metaTypes[type] = metaType;
				}
				return metaType;
			}
		}

		/// <summary>
		/// Gets the serializer of the type.
		/// </summary>
		public static XSerializer GetSerializer(Type type)
		{
			return GetMetaType(type).Serializer;
		}

		/// <summary>
		/// Gets the serializer of a property value: the property's own serializer when it names
		/// one, otherwise the serializer of the type.
		/// </summary>
		public static XSerializer GetSerializer(Type type, MetaProperty property)
		{
			if (property != null && property.Serializer != null)
				return property.Serializer;
			return GetSerializer(type);
		}

		/// <summary>
		/// Gets the serialized properties of the object by name (<see cref="MetaProperty"/> values).
		/// </summary>
		public static Hashtable GetProperties(object target)
		{
			if (target == null)
				throw ExceptionBuilder.ArgumentNull("target");
			return GetMetaType(target.GetType()).Properties;
		}

		#endregion

		#region Serializing objects

		/// <summary>
		/// Gets the objects being read, the innermost first.
		/// </summary>
		public IList<object> SerializingObjects
		{
			get { return serializingObjects; }
		}

		/// <summary>
		/// Marks the object as the innermost object being read.
		/// </summary>
		public void PushSerializationObject(object obj)
		{
			serializingObjects.Insert(0, obj);
		}

		/// <summary>
		/// Ends reading the innermost object.
		/// </summary>
		public void PopSerializationObject()
		{
			if (serializingObjects.Count > 0)
				serializingObjects.RemoveAt(0);
		}

		#endregion

		#region Object ids

		/// <summary>
		/// Gets the id of the object, giving it a new one on first use.
		/// </summary>
		public int GetObjectID(object obj)
		{
			if (obj == null)
				throw ExceptionBuilder.ArgumentNull("obj");
			object id = objectIDs[obj];
			if (id == null)
			{
				id = nextID++;
				objectIDs[obj] = id;
			}
			return (int)id;
		}

		/// <summary>
		/// Gets the object read with the id, or null when no such object has been read yet.
		/// </summary>
		public object GetObjectByID(int id)
		{
			return objectsByID[id];
		}

		/// <summary>
		/// Links the id to an object that has been read and sets the pending references to it.
		/// </summary>
		public void RegisterObjectID(object obj, int id)
		{
			if (obj == null)
				return;
			objectsByID[id] = obj;
			objectIDs[obj] = id;
			for (int i = pendingReferences.Count - 1; i >= 0; i--)
			{
				if (pendingReferences[i].ID == id)
				{
					ResolveReference(pendingReferences[i], obj);
					pendingReferences.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Records a reference to an id whose object has not been read yet.
		/// </summary>
		public void AddPendingReference(object obj, MetaProperty descriptor, int id)
		{
			pendingReferences.Add(new Reference(obj, descriptor, id));
		}

		private static void ResolveReference(Reference reference, object value)
		{
			if (reference.Descriptor.PropertyInfo.CanWrite)
				reference.Descriptor.SetValue(reference.Target, value);
		}

		#endregion

		#region IXSerializationManager

		XSerializer IXSerializationManager.GetSerializer(Type type, MetaProperty property)
		{
			return GetSerializer(type, property);
		}

		XSerializer IXSerializationManager.GetSerializer(Type type)
		{
			return GetSerializer(type);
		}

		Hashtable IXSerializationManager.GetProperties(object target)
		{
			return GetProperties(target);
		}

		#endregion

		#region Serialize and deserialize

		/// <summary>
		/// Writes the object graph to the writer as one element.
		/// </summary>
		public void Serialize(object target, XmlWriter writer)
		{
			if (target == null)
				throw ExceptionBuilder.ArgumentNull("target");
			if (writer == null)
				throw ExceptionBuilder.ArgumentNull("writer");
			XSerializer serializer = GetSerializer(target.GetType());
			writer.WriteStartElement(rootElementName);
			writer.WriteAttributeString("type", target.GetType().FullName);
			writer.WriteAttributeString("version", FormatVersion);
			if (serializer.GetSerializeMode() == XSerializeMode.Attribute)
			{
				writer.WriteAttributeString("value", serializer.SerializeToAttribute(target, GetMetaType(target.GetType()).Converter));
			}
			else
			{
				writer.WriteAttributeString("id", GetObjectID(target).ToString());
				serializer.Serialize(target, writer, this);
			}
			writer.WriteEndElement();
			writer.Flush();
		}

		/// <summary>
		/// Reads an object graph written by <see cref="Serialize"/>.
		/// </summary>
		public object Deserialize(XmlReader reader)
		{
			if (reader == null)
				throw ExceptionBuilder.ArgumentNull("reader");
			reader.MoveToContent();
			if (reader.NodeType != XmlNodeType.Element || reader.Name != rootElementName)
				throw new SerializationException(null, null, reader.Name, null, "Root element not found");
			string typeName = reader.GetAttribute("type");
			Type type = TypeUtilities.FindType(typeName);
			if (type == null)
				throw new SerializationException(null, null, rootElementName, typeName, "Element type not found");
			string id = reader.GetAttribute("id");

			object result = null;
			XSerializer serializer = GetSerializer(type);
			if (serializer.GetSerializeMode() == XSerializeMode.Attribute)
				result = serializer.DeserializeFromAttribute(reader.GetAttribute("value"), GetMetaType(type).Converter);
			else
				serializer.Deserialize(ref result, reader, type, this);

			if (id != null && id.Length != 0)
				RegisterObjectID(result, int.Parse(id));

			// References whose object never came are left unset.
			pendingReferences.Clear();

			foreach (object obj in objectsByID.Values)
			{
				IFixable fixable = obj as IFixable;
				if (fixable != null)
					fixable.FixObject();
			}
			return result;
		}

		private static XmlWriterSettings CreateWriterSettings()
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			return settings;
		}

		/// <summary>
		/// Writes the object graph to the XML writer.
		/// </summary>
		public static void Write(object target, XmlWriter writer)
		{
			new XSerializationManager().Serialize(target, writer);
		}

		/// <summary>
		/// Writes the object graph as XML to the text writer.
		/// </summary>
		public static void Write(object target, TextWriter writer)
		{
			XmlWriterSettings settings = CreateWriterSettings();
			settings.OmitXmlDeclaration = true;
			using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
				Write(target, xmlWriter);
		}

		/// <summary>
		/// Writes the object graph as UTF-8 XML to the stream.
		/// </summary>
		public static void Write(object target, Stream stream)
		{
			XmlWriterSettings settings = CreateWriterSettings();
			settings.Encoding = new UTF8Encoding(false);
			settings.CloseOutput = false;
			using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
				Write(target, xmlWriter);
		}

		/// <summary>
		/// Writes the object graph as XML to the file.
		/// </summary>
		public static void Write(object target, string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
				Write(target, stream);
		}

		/// <summary>
		/// Reads an object graph from the XML reader.
		/// </summary>
		public static object Read(XmlReader reader)
		{
			return new XSerializationManager().Deserialize(reader);
		}

		/// <summary>
		/// Reads an object graph from the text reader.
		/// </summary>
		public static object Read(TextReader reader)
		{
			using (XmlReader xmlReader = XmlReader.Create(reader))
				return Read(xmlReader);
		}

		/// <summary>
		/// Reads an object graph from the stream.
		/// </summary>
		public static object Read(Stream stream)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.CloseInput = false;
			using (XmlReader xmlReader = XmlReader.Create(stream, settings))
				return Read(xmlReader);
		}

		/// <summary>
		/// Reads an object graph from the file.
		/// </summary>
		public static object Read(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				return Read(stream);
		}

		/// <summary>
		/// Makes a deep copy of the object graph by writing and reading it.
		/// </summary>
		public static object Clone(object target)
		{
			if (target == null)
				return null;
			StringBuilder sb = new StringBuilder();
			using (StringWriter writer = new StringWriter(sb))
				Write(target, writer);
			using (StringReader reader = new StringReader(sb.ToString()))
				return Read(reader);
		}

		#endregion
	}
}
