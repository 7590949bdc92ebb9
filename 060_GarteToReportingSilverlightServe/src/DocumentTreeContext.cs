/*
 * Turns a report's bookmark tree into an XML string for the client. GetXMLDocument places the tree
 * under a rootelement node. GetXmlElement then recurses, so each bookmark becomes a child element
 * that holds its own children and then its attributes. DocumentNode is a separate data contract
 * with the same fields as those attributes.
 */
using System;
using System.Linq;
using System.Text;
using GarteTo.Reporting.DOM;
using System.Xml;
using GarteTo.Framework.Drawing;
using System.Globalization;
using System.Runtime.Serialization;

namespace GarteTo.Reporting.Silverlight.Server
{
    [DataContract]
    public class DocumentNode
    {
        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public double X { get; set; }

        [DataMember]
        public double Y { get; set; }

        [DataMember]
        public double Width { get; set; }

        [DataMember]
        public double Height { get; set; }

        [DataMember]
        public int PageNumber { get; set; }
    }

    internal class DocumentTree
    {
        /// <summary>
        /// Fixed-point with two decimals, so 12.3456 becomes 12.35.
        /// </summary>
        private const string FormatStringForDoubleToStringConverting = "F02";

        public string GetXMLDocument(Document doc)
        {
            var xmldoc = new XmlDocument();
            // The declaration says UTF-8, but OuterXml is a .NET string, so the actual bytes
            // depend on how the caller writes it.
            XmlNode root = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.AppendChild(root);

            XmlNode topnode = xmldoc.CreateElement("rootelement");
            xmldoc.AppendChild(topnode);

            topnode.AppendChild(GetXmlElement(xmldoc, doc.GetBookmarkTree()));

            return xmldoc.OuterXml;
        }

        private XmlNode GetXmlElement(XmlDocument xmldoc, BookmarkTreeNode node)
        {
            // Every element is named child, and nesting mirrors the bookmark tree; the tree's own
            // root becomes the first child of rootelement.
            XmlNode element = xmldoc.CreateElement("child");

            if (node.Nodes.Count > 0)
            {
                foreach (BookmarkTreeNode child in node.Nodes)
                {
                    element.AppendChild(GetXmlElement(xmldoc, child));
                }
            }

            element.Attributes.Append(CreateAttribute(xmldoc, "Text", node.Text));
            if (node.Control != null)
            {
                // Positions and sizes are converted from internal units to pixels and formatted
                // with the invariant culture, so the decimal separator is a dot whatever the
                // server locale.
                element.Attributes.Append(CreateAttribute(xmldoc, "X", Unit.Convert(node.Control.Location.X, Unit.InternalUnit, Unit.Pixel).ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture)));
                element.Attributes.Append(CreateAttribute(xmldoc, "Y", Unit.Convert(node.Control.Location.Y, Unit.InternalUnit, Unit.Pixel).ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture)));
                element.Attributes.Append(CreateAttribute(xmldoc, "Width", Unit.Convert(node.Control.Size.Width, Unit.InternalUnit, Unit.Pixel).ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture)));
                element.Attributes.Append(CreateAttribute(xmldoc, "Height", Unit.Convert(node.Control.Size.Height, Unit.InternalUnit, Unit.Pixel).ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture)));
                // PageNumber is the index IndexOf gives for the control's page within the
                // document's pages.
                element.Attributes.Append(CreateAttribute(xmldoc, "PageNumber", node.Control.Document.Pages.IndexOf(node.Control.Page).ToString()));
            }
            else
            {
                // Bookmarks without a control get only Text and PageNumber -1, with no
                // coordinates, so readers must treat X, Y, Width and Height as optional.
                element.Attributes.Append(CreateAttribute(xmldoc, "PageNumber", "-1"));
            }

            return element;
        }

        /// <summary>
        /// Attributes are created through the same XmlDocument that owns the element, as Append
        /// requires.
        /// </summary>
        private XmlAttribute CreateAttribute(XmlDocument xmldoc, string name, string value)
        {
            XmlAttribute xa = xmldoc.CreateAttribute(name);
            xa.Value = value;
            return xa;
        }
    }
}
