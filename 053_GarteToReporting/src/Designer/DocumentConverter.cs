using System.IO;
using System.Xml;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Brings a template written before the format carried its version up to the current
	/// format: the element tree is the same, and the root element gets the version.
	/// </summary>
	internal static class DocumentConverter
	{
		/// <summary>
		/// Reads the template from the source and writes it in the current format to the target.
		/// </summary>
		public static void Convert(Stream source, Stream target)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.Load(source);
			document.DocumentElement.SetAttribute("version", XSerializationManager.FormatVersion);
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(target, settings))
				document.Save(writer);
		}
	}
}
