/*
 * Turns a document map tree into an XML string. GetXMLDocument writes a declaration and a
 * <rootelement> holding one <child> for the map's root node. GetXmlElement then recurses through
 * the remaining nodes, turning each into a nested <child> with Text, PageNumber and UniqueId
 * attributes built by CreateAttribute.
 */
using System.Xml;
using GarteTo.ReportingServices.Viewer.ExtensionLink;

namespace GarteTo.ReportingServices.Viewer.Core
{
    public class DocumentTree
    {
        public string GetXMLDocument(DocumentMapEx treeView)
        {
            // A null map, or any exception while building, yields null instead of XML.
            if (treeView != null)
            {
                try
                {
                    var xmldoc = new XmlDocument();
                    var xmlDecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    xmldoc.AppendChild(xmlDecl);
                    var xmlelem = xmldoc.CreateElement("rootelement");
                    xmldoc.AppendChild(xmlelem);

                    var root = xmldoc.CreateElement("child");
                    root.Attributes.Append(CreateAttribute(xmldoc, "Text", treeView.RootNode.Title));
                    root.Attributes.Append(CreateAttribute(xmldoc, "PageNumber", treeView.RootNode.PageNumber.ToString()));
                    root.Attributes.Append(CreateAttribute(xmldoc, "UniqueId", treeView.RootNode.Id));
                    xmlelem.AppendChild(root);

                    for (int childIndex = 0; childIndex < treeView.RootNode.Childrens.Count; childIndex++)
                    {
                        root.AppendChild(GetXmlElement(xmldoc, treeView.RootNode.Childrens[childIndex]));
                    }
                    // For example, a root "Sales" on page 1 with one child gives
                    // <rootelement><child Text="Sales" PageNumber="1" UniqueId="..."><child
                    // .../></child></rootelement> after the declaration.
                    return xmldoc.OuterXml;
                }
                catch
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Recursion depth equals the depth of the tree. Children are appended before the
        /// attributes, which does not change where the attributes appear in the output.
        /// </summary>
        private XmlNode GetXmlElement(XmlDocument xmldoc, DocumentMapNodeEx node)
        {
            XmlNode xmlnode = xmldoc.CreateElement("child");
            if (node.Childrens.Count > 0)
            {
                for (int i = 0; i < node.Childrens.Count; i++)
                {
                    xmlnode.AppendChild
                        (GetXmlElement(xmldoc, node.Childrens[i]));
                }
            }
            xmlnode.Attributes.Append(CreateAttribute(xmldoc, "Text", node.Title));
            xmlnode.Attributes.Append(CreateAttribute(xmldoc, "PageNumber", node.PageNumber.ToString()));
            xmlnode.Attributes.Append(CreateAttribute(xmldoc, "UniqueId", node.Id));
            return xmlnode;
        }

        private XmlAttribute CreateAttribute(XmlDocument xmldoc, string name, string value)
        {
            var xmlattr = xmldoc.CreateAttribute(name);
            xmlattr.Value = value;
            return xmlattr;
        }
    }
}
