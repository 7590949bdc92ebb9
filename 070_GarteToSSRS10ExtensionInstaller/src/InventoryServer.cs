/*
 * One inventory.xml entry: name and key as attributes, and version, path and install flag as child
 * elements.
 */
namespace GarteTo.SSRS10Extension.Installer
{
	using System.Xml.Serialization;

	[XmlRoot(ElementName = "Server")]
	public class InventoryServer
	{
		[XmlAttribute(AttributeName = "name")]
		public string InstanceName { get; set; }

		[XmlAttribute(AttributeName = "key")]
		public string InstanceKey { get; set; }

		/// <summary>
		/// Holds Version.ToString() of the detected instance, for example "10.50.1600.1".
		/// </summary>
		[XmlElement]
		public string Version { get; set; }

		[XmlElement]
		public string SqlPath { get; set; }

		[XmlElement]
		public bool IsInstalled { get; set; }
	}
}
