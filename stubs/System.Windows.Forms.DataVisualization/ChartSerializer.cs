// Stand-in for System.Windows.Forms.DataVisualization.Charting.ChartSerializer: saves a chart's
// appearance, areas, series with their points, legends, titles, annotations and border skin as
// XML, and loads such XML into a chart. Simple values are attributes (invariant text, left out
// when they have their default), element objects are child elements and collections hold one
// element per item, named after its chart type:
// <Chart><ChartAreas><ChartArea Name="ChartArea1"><Area3DStyle Enable3D="True" />...
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;

namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>
	/// Saves and loads its chart as XML.
	/// </summary>
	public class ChartSerializer
	{
		private Chart chart;

		internal ChartSerializer(Chart chart)
		{
			this.chart = chart;
		}

		/// <summary>
		/// Gets or sets what is saved and loaded.
		/// </summary>
		[DefaultValue(SerializationContents.All)]
		public SerializationContents Content { get; set; }

		/// <summary>
		/// Writes the chart to the stream, which stays open.
		/// </summary>
		public void Save(Stream stream)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(stream, settings))
			{
				writer.WriteStartElement("Chart");
				WriteElement(writer, chart);
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Reads into the chart what Save wrote; the collections it names are replaced.
		/// </summary>
		public void Load(Stream stream)
		{
			XmlDocument document = new XmlDocument();
			document.Load(stream);
			ReadElement(document.DocumentElement, chart);
		}

		/// <summary>
		/// The chart type that an element is (or that the report's own element type derives from).
		/// </summary>
		private static Type ChartType(Type type)
		{
			while (type.Assembly != typeof(Chart).Assembly)
				type = type.BaseType;
			return type;
		}

		/// <summary>
		/// The chart's own public properties of an element's chart type, less the hidden ones.
		/// </summary>
		private static List<PropertyInfo> SavedProperties(Type type)
		{
			List<PropertyInfo> properties = new List<PropertyInfo>();
			foreach (PropertyInfo property in ChartType(type).GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.DeclaringType.Assembly != typeof(Chart).Assembly || property.GetIndexParameters().Length > 0
					|| property.PropertyType == typeof(object))
					continue;
				DesignerSerializationVisibilityAttribute visibility = (DesignerSerializationVisibilityAttribute)Attribute.GetCustomAttribute(property, typeof(DesignerSerializationVisibilityAttribute));
				if (visibility == null || visibility.Visibility != DesignerSerializationVisibility.Hidden)
					properties.Add(property);
			}
			return properties;
		}

		/// <summary>
		/// Whether values of the type are written as child elements: the chart's element and
		/// collection classes.
		/// </summary>
		private static bool IsElement(Type type)
		{
			return type.IsClass && type.Assembly == typeof(Chart).Assembly;
		}

		private static void WriteElement(XmlWriter writer, object element)
		{
			List<PropertyInfo> children = new List<PropertyInfo>();
			foreach (PropertyInfo property in SavedProperties(element.GetType()))
			{
				object value = property.GetValue(element, null);
				if (value == null)
					continue;
				if (IsElement(property.PropertyType))
				{
					children.Add(property);
					continue;
				}
				DefaultValueAttribute defaultValue = (DefaultValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultValueAttribute));
				if (property.CanWrite && (defaultValue == null || !object.Equals(defaultValue.Value, value)))
					writer.WriteAttributeString(property.Name, ToText(value));
			}
			foreach (PropertyInfo property in children)
			{
				object value = property.GetValue(element, null);
				writer.WriteStartElement(property.Name);
				IList items = value as IList;
				if (items == null)
					WriteElement(writer, value);
				else
				{
					foreach (object item in items)
					{
						writer.WriteStartElement(ChartType(item.GetType()).Name);
						WriteElement(writer, item);
						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();
			}
		}

		private static void ReadElement(XmlElement node, object element)
		{
			Dictionary<string, PropertyInfo> properties = new Dictionary<string, PropertyInfo>();
			foreach (PropertyInfo property in SavedProperties(element.GetType()))
				properties[property.Name] = property;

			PropertyInfo target;
			foreach (XmlAttribute attribute in node.Attributes)
			{
				if (properties.TryGetValue(attribute.Name, out target) && target.CanWrite)
					target.SetValue(element, FromText(target.PropertyType, attribute.Value), null);
			}
			foreach (XmlNode child in node.ChildNodes)
			{
				if (!(child is XmlElement) || !properties.TryGetValue(child.Name, out target))
					continue;
				object value = target.GetValue(element, null);
				IList items = value as IList;
				if (items != null)
				{
					items.Clear();
					foreach (XmlNode itemNode in child.ChildNodes)
					{
						if (!(itemNode is XmlElement))
							continue;
						Type itemType = typeof(Chart).Assembly.GetType(typeof(Chart).Namespace + "." + itemNode.Name, true);
						object item = Activator.CreateInstance(itemType);
						ReadElement((XmlElement)itemNode, item);
						items.Add(item);
					}
					continue;
				}
				if (value == null && target.CanWrite)
				{
					value = Activator.CreateInstance(target.PropertyType);
					target.SetValue(element, value, null);
				}
				if (value != null)
					ReadElement((XmlElement)child, value);
			}
		}

		/// <summary>
		/// Invariant text of a value; the items of an array are separated by ';'.
		/// </summary>
		private static string ToText(object value)
		{
			Array array = value as Array;
			if (array == null)
				return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
			string[] items = new string[array.Length];
			for (int i = 0; i < items.Length; i++)
				items[i] = ToText(array.GetValue(i));
			return string.Join(";", items);
		}

		private static object FromText(Type type, string text)
		{
			if (!type.IsArray)
				return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
			string[] items = text.Length == 0 ? new string[0] : text.Split(';');
			Array array = Array.CreateInstance(type.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++)
				array.SetValue(FromText(type.GetElementType(), items[i]), i);
			return array;
		}
	}
}
