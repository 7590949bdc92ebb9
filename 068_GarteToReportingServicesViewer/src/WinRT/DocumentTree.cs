/*
 * Turns a document map tree into an XML string. A single rootelement holds one child element for
 * the map's root node, and each node's children are nested recursively as child elements. Every
 * element carries the node's Title, PageNumber and Id as its Text, PageNumber and UniqueId
 * attributes.
 */
using Windows.Data.Xml.Dom;

using GarteTo.ReportingServices.Viewer.ExtensionLink;

namespace GarteTo.ReportingServices.Viewer.WinRT
{
    public class DocumentTree
    {
        const string FormatStringForDoubleToStringConverting = "F02";

        /// <summary>
        /// Returns null when treeView is null or when any exception occurs while building, such as
        /// a null RootNode, because the empty catch swallows it.
        /// </summary>
        public string GetXMLDocument(DocumentMapEx treeView)
        {
            if (treeView != null)
            {
                try
                {
                    var xmlDoc = new XmlDocument();
                    var xmlRoot = xmlDoc.CreateElement("rootelement");
                    xmlDoc.AppendChild(xmlRoot);

                    var child0 = xmlDoc.CreateElement("child");
                    child0.SetAttribute("Text", treeView.RootNode.Title);
                    child0.SetAttribute("PageNumber", treeView.RootNode.PageNumber.ToString());
                    child0.SetAttribute("UniqueId", treeView.RootNode.Id);

                    xmlRoot.AppendChild(child0);

                    for (int i = 0; i < treeView.RootNode.Childrens.Count; i++)
                        child0.AppendChild(GetXmlElement(xmlDoc, treeView.RootNode.Childrens[i]));

                    return xmlDoc.GetXml();
                }
                catch
                {
                }
            }
            return null;
        }

        XmlElement GetXmlElement(XmlDocument xmldoc, DocumentMapNodeEx node)
        {
            var child = xmldoc.CreateElement("child");
            // Recursion depth equals tree depth, and leaves get no child elements. Children are
            // appended before the attributes are set, which does not change the output.
            if (node.Childrens.Count > 0)
            {
                for (int i = 0; i < node.Childrens.Count; i++)
                    child.AppendChild(GetXmlElement(xmldoc, node.Childrens[i]));
            }
            child.SetAttribute("Text", node.Title);
            child.SetAttribute("PageNumber", node.PageNumber.ToString());
            child.SetAttribute("UniqueId", node.Id);

            return child;
        }

        /// <summary>
        /// Creates an attribute owned by xmldoc but not attached to any element; the caller has to
        /// add it.
        /// </summary>
        XmlAttribute CreateAttribute(XmlDocument xmldoc, string name, string value)
        {
            XmlAttribute a = xmldoc.CreateAttribute(name);
            a.Value = value;
            return a;
        }
    }
}
