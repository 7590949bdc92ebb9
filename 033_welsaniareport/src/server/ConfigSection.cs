using System;
using System.Collections;
using System.Xml;

namespace welsania.report.server {
	/// <summary>
	/// One configuration element: its attributes are the settings, its child elements the
	/// subsections.
	/// </summary>
	public class ConfigSection {
		private Hashtable attributes=new Hashtable();
		private ArrayList sections=new ArrayList();
		private XmlElement element;

		/// <summary>
		/// A null element gives an empty section.
		/// </summary>
		public ConfigSection(XmlElement element) {
			this.element=element;
			if (element==null)
				return;
			foreach (XmlAttribute attr in element.Attributes)
				attributes[attr.Name]=attr.Value;
			foreach (XmlNode node in element.ChildNodes)
				if (node is XmlElement)
					sections.Add(node.Name);
		}

		/// <summary>
		/// Setting name to value.
		/// </summary>
		public Hashtable Attributes {get {return attributes;}}

		/// <summary>
		/// Names of the subsections.
		/// </summary>
		public ArrayList Sections {get {return sections;}}

		/// <summary>
		/// The setting's value; a setting that is not there throws, so callers test optional ones
		/// with CheckAttribute or catch.
		/// </summary>
		public string this[string name] {
			get {
				if (!attributes.ContainsKey(name))
					throw new ArgumentException("Не задан параметр конфигурации "+name);
				return (string)attributes[name];
			}
		}

		/// <summary>
		/// True when the setting is present and not "0" or "false".
		/// </summary>
		public bool CheckAttribute(string name) {
			string value=attributes[name] as string;
			return value!=null && value!="0" && String.Compare(value,"false",true)!=0;
		}

		/// <summary>
		/// Returns the named subsection; a missing one is empty.
		/// </summary>
		public ConfigSection GetSection(string name) {
			return new ConfigSection(element==null?null:element[name]);
		}
	}
}
