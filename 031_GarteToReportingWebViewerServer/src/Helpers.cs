using System.Globalization;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.WebViewer.Server
{
    /// <summary>
    /// Represents report document node
    /// </summary>
    internal class DocumentNode
    {
        /// <summary>
        /// Gets or sets text value of a node.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets bookmark property value.
        /// </summary>
        public string Bookmark { get; set; }

        /// <summary>
        /// Gets or sets X-coordinate of a node.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets Y-coordinate of a node.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets width of a node.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets height of a node.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Gets or sets page number where the node is rendered.
        /// </summary>
        public int PageNumber { get; set; }
    }

    /// <summary>
    /// Represents document's bookmarks tree.
    /// </summary>
    internal class DocumentTree
    {
        /// <summary>
        /// Two decimals, written with the invariant culture so the decimal separator is always '.'.
        /// </summary>
        private const string FormatStringForDoubleToStringConverting = "F02";

        
        /// <summary>
        /// Gets bookmark tree of the specified document in xml format.
        /// </summary>
        /// <example>
        /// bookmark tree
        /// <code>
		/// string xml = docTree.GetXMLDocument(document);
		/// </code>
        /// xml that represents the tree of bookmarks:
        /// <code>
        /// <![CDATA[
        /// <rootelement>
        ///    <child X="126" PageNumber="1" Height="15" Width="533" Bookmark="Bookmark1" Y="261" Text="Bookmark1">
        ///        <child X="152" PageNumber="1" Height="19" Width="101" Bookmark="B2" Y="288" Text="B2" />
        ///        <child X="546" PageNumber="1" Height="19" Width="113" Bookmark="B4" Y="288" Text="B4" />
        ///    </child>
        ///    <child X="761" PageNumber="1" Height="15" Width="308" Bookmark="B7" Y="451" Text="B7" />
        /// </rootelement>
        /// ]]>
        /// </code>
        /// </example>
        public string GetXMLDocument(Document doc)
        {
            var xml = new XmlDocument();
            var xmlDeclarationNode = xml.CreateXmlDeclaration("1.0", "UTF-8", null);
            xml.AppendChild(xmlDeclarationNode);

            var rootElement = xml.CreateElement("rootelement");
            xml.AppendChild(rootElement);

            var bookmarkTreeRootNode = doc.GetBookmarkTree();
            // The bookmark tree root is itself emitted as a "child" element under rootelement.
            rootElement.AppendChild(GetXmlElement(xml, bookmarkTreeRootNode));

            return xml.OuterXml;
        }

        private System.Xml.XmlNode GetXmlElement(XmlDocument xmldoc, BookmarkTreeNode node)
        {
            XmlNode rtn = xmldoc.CreateElement("child");
            // Children are added depth-first before this node's attributes; attribute order does
            // not affect the XML meaning.
            if (node.Nodes.Count > 0)
            {
                foreach (BookmarkTreeNode n in node.Nodes)
                {
                    rtn.AppendChild(GetXmlElement(xmldoc, n));
                }
            }

            rtn.Attributes.Append(CreateAttribute(xmldoc, "Text", node.Text));

            ReportControl element = node.Control;
            if (element != null)
            {
                rtn.Attributes.Append(CreateAttribute(xmldoc, "Bookmark", element.Bookmark));
                rtn.Attributes.Append(CreateAttribute(xmldoc, "X", Unit.Convert(element.Location.X, Unit.InternalUnit, Unit.Pixel)
                    .ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture)));
                rtn.Attributes.Append(CreateAttribute(xmldoc, "Y", Unit.Convert(element.Location.Y, Unit.InternalUnit, Unit.Pixel)
                    .ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture)));
                rtn.Attributes.Append(CreateAttribute(xmldoc, "Width", Unit.Convert(element.Size.Width, Unit.InternalUnit, Unit.Pixel)
                    .ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture)));
                rtn.Attributes.Append(CreateAttribute(xmldoc, "Height", Unit.Convert(element.Size.Height, Unit.InternalUnit, Unit.Pixel)
                    .ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture)));
                // PageNumber is 1-based. A node without a control gets "-1", as does a control
                // whose page is not in the document.
                rtn.Attributes.Append(CreateAttribute(xmldoc, "PageNumber", (element.Document.Pages.IndexOf(element.Page) + 1).ToString()));
            }
            else
            {
                rtn.Attributes.Append(CreateAttribute(xmldoc, "PageNumber", "-1"));
            }
            return rtn;
        }

        private System.Xml.XmlAttribute CreateAttribute(XmlDocument xmldoc, string name, string value)
        {
            XmlAttribute rtn = xmldoc.CreateAttribute(name);
            rtn.Value = value;
            return rtn;
        }
    }
}
