// Stand-in for Script#'s System.Xml.XmlDocumentParser (Script.Web), the browser's DOMParser for
// XML: the document is .NET's System.Xml.XmlDocument, whose members the client's code calls.
namespace System.Xml
{
	public static class XmlDocumentParser
	{
		public static XmlDocument Parse(string markup)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(markup);
			return document;
		}
	}
}
