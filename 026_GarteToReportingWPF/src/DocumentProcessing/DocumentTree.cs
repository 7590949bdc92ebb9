/*
 * Turns a document's bookmark tree into an XML string. GetXMLDocument creates an XML document with
 * a UTF-8 declaration and one rootelement, then passes the tree's root node to GetXmlElement.
 * GetXmlElement recurses depth-first and builds one child element per bookmark node, nested the
 * same way as the tree. CreateAttribute is the shared helper that builds each attribute set on
 * those elements.
 */
using System;
using System.Text;
using System.Xml;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;
using System.Globalization;

namespace GarteTo.Reporting.WPF.DocumentProcessing
{
    /// <summary>
    /// Класс генерирующий XML описывающий дерево закладок.  
    /// </summary>
    internal class DocumentTree
    {
        /// <summary>
        /// Fixed-point format with two decimals. With the invariant culture, 12.5 is written as
        /// "12.50" with a dot, whatever the UI culture is.
        /// </summary>
        private const string FormatStringForDoubleToStringConverting = "F02";

        /// <summary>
        /// Возвращает XML представление дерева закладок 
        /// </summary>
        public string GetXMLDocument(Document doc)
        {
            //Создание нового XML документа
            XmlDocument xmldoc = new XmlDocument();
            XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.AppendChild(node);

            //Создание элемента <rootelement>
            XmlNode root = xmldoc.CreateElement("rootelement");
            xmldoc.AppendChild(root);

            //Добавление дерева закладок
            root.AppendChild(GetXmlElement(xmldoc, doc.GetBookmarkTree()));

            // OuterXml returns the declaration and the whole tree as one string. The UTF-8 in the
            // declaration is only text here; no bytes are encoded.
            return xmldoc.OuterXml;
        }

        /// <summary>
        /// Рекурсивный метод создания элементов XML, описывающих закладки. 
        /// </summary>
        private XmlNode GetXmlElement(XmlDocument xmldoc, BookmarkTreeNode node) 
        {
            // Every bookmark node, including the tree's root, becomes an element named child, so
            // rootelement always holds exactly one child element.
            XmlNode root = xmldoc.CreateElement("child");

            //Обработка всех потомков данного узла
            if (node.Nodes.Count > 0)
                foreach (BookmarkTreeNode subnode in node.Nodes) {
                    // Child elements are appended before this node's attributes are set. The order
                    // does not change the output, because attributes and child nodes are kept
                    // apart. Recursion depth equals tree depth.
                    root.AppendChild(GetXmlElement(xmldoc, subnode));
                }

            //Запись атрибутов
            root.Attributes.Append(CreateAttribute(xmldoc, "Text", node.Text));

            // Geometry is converted from the internal unit to pixels, so X, Y, Width and Height
            // give the bookmarked control's bounds in pixels with two decimals.
            if (node.Control != null) {
                //В элемент документа может не быть управляющего элемента
                root.Attributes.Append(
                    CreateAttribute(xmldoc, "X",
                    Unit.Convert(node.Control.Location.X, Unit.InternalUnit, Unit.Pixel).ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture)));
                root.Attributes.Append(
                    CreateAttribute(xmldoc, "Y",
                    Unit.Convert(node.Control.Location.Y, Unit.InternalUnit, Unit.Pixel).ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture)));
                root.Attributes.Append(
                    CreateAttribute(xmldoc, "Width",
                    Unit.Convert(node.Control.Size.Width, Unit.InternalUnit, Unit.Pixel).ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture)));
                root.Attributes.Append(
                    CreateAttribute(xmldoc, "Height",
                    Unit.Convert(node.Control.Size.Height, Unit.InternalUnit, Unit.Pixel).ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture)));

                // PageNumber is the position of the control's page within its document's Pages
                // collection.
                root.Attributes.Append(
                    CreateAttribute(xmldoc, "PageNumber", node.Control.Document.Pages.IndexOf(node.Control.Page).ToString()));
            } else { 
                // A node without a control gets PageNumber -1 and no X, Y, Width or Height
                // attributes. A reader should check PageNumber before looking for coordinates.
                root.Attributes.Append(CreateAttribute(xmldoc, "PageNumber", "-1"));
            }

            return root;
        }

        /// <summary>
        /// Создание аттрибутов для XML документа. 
        /// </summary>
        private XmlAttribute CreateAttribute(XmlDocument xmldoc, string name, string value)
        {
            // The attribute is created detached; the caller attaches it to an element's Attributes
            // collection.
            XmlAttribute attr = xmldoc.CreateAttribute(name);
            attr.Value = value;
            return attr;
        }
    }
}
