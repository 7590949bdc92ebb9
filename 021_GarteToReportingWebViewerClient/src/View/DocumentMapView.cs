/*
 * Renders an XML document map as a collapsible tree of nested lists inside a viewport element, and
 * reports clicks on entries that carry a Bookmark attribute. SetContent parses the XML. ParseNode
 * then recursively turns each XML node that has attributes into an li holding a span built by
 * WriteNodeAttributes. The finished list is passed to the treeview plugin through
 * DocumentMapjQueryObject. The plugin's clickAction forwards the entry's Bookmark value to
 * ElementClickEvent.
 */
using System;
using System.Html;
using System.Xml;
using jQueryApi;

namespace GarteTo.Reporting.WebViewer.Client.View
{
	public class DocumentMapView
	{
		private const string FileTreeCssClass = "filetree";
		private const string FolderCssClass = "folder";

		/// <summary>
		/// The container the tree is drawn into; when it is null, SetContent and ClearContent
		/// return without doing anything.
		/// </summary>
		private Element _viewportElement;

		/// <summary>
		/// Receives the Bookmark attribute value of a clicked tree entry; while it is null, clicks
		/// are ignored.
		/// </summary>
		public DocumentMapElementClickCallback ElementClickEvent;
		
		public DocumentMapView(Element viewportElement)
		{
			_viewportElement = viewportElement;
		}

		public void SetContent(string xmlDocumentMap)
		{
			if(_viewportElement == null)
			{
				return;
			}

			
			// A null or empty map leaves whatever the viewport already shows; only a non-empty map
			// replaces it.
			if (!String.IsNullOrEmpty(xmlDocumentMap))
			{
				jQuery.FromElement(_viewportElement).Empty();
				var xmlDoc = XmlDocumentParser.Parse(xmlDocumentMap);
				XmlNode xnode = xmlDoc.DocumentElement;

				var jsUl = Document.CreateElement("ul");
				jsUl.ClassName = FileTreeCssClass;

				// Only the first child of the root element becomes the top entry of the tree, and
				// any later children of the root are not rendered.
				var documentElement = ParseNode(xnode.ChildNodes[0]);
				jsUl.AppendChild(documentElement);

				this._viewportElement.AppendChild(jsUl);

				// The plugin calls clickAction with the clicked element; entries built without a
				// Bookmark attribute raise no callback.
				var options = new jQueryTreeViewOption() {
					clickAction = target => {
						if(ElementClickEvent != null && target.GetAttribute("Bookmark") != null)
						{
							ElementClickEvent(target.GetAttribute("Bookmark").ToString());
						}
					}	
				};
				// The cast only retypes the jQuery wrapper so that the imported treeview method
				// can be called on it.
				var jqueryTree = (DocumentMapjQueryObject)jQuery.FromElement(jsUl);
				jqueryTree.treeview(options);
			}
		}

		public void ClearContent()
		{
			if(_viewportElement == null)
			{
				return;
			}

			jQuery.FromElement(this._viewportElement).Empty();
		}

		private Element WriteNodeAttributes(XmlNode node)
		{
			// Nodes without attributes, such as text or whitespace nodes, yield null, and
			// ParseNode skips them.
			if (node.Attributes != null && node.Attributes.Count > 0)
			{
				var outputNode = Document.CreateElement("span");
				outputNode.ClassName = FolderCssClass;

				outputNode.SetAttribute("PageNumber", node.Attributes.GetNamedItem("PageNumber").Value);
				if (node.Attributes.GetNamedItem("Bookmark") != null)
				{
					outputNode.SetAttribute("Bookmark", node.Attributes.GetNamedItem("Bookmark").Value);
				}
				if (node.Attributes.GetNamedItem("X") != null)
				{
					outputNode.SetAttribute("X", node.Attributes.GetNamedItem("X").Value);
				}
				if (node.Attributes.GetNamedItem("Y") != null)
				{
					outputNode.SetAttribute("Y", node.Attributes.GetNamedItem("Y").Value);
				}
				if (node.Attributes.GetNamedItem("Width") != null)
				{
					outputNode.SetAttribute("Width", node.Attributes.GetNamedItem("Width").Value);
				}
				if (node.Attributes.GetNamedItem("Height") != null)
				{
					outputNode.SetAttribute("Height", node.Attributes.GetNamedItem("Height").Value);
				}
				if (node.Attributes.GetNamedItem("Text") != null)
				{
					// Text goes through jQuery's Text, so the value is shown as plain text rather
					// than parsed as markup.
					jQuery.FromElement(outputNode).Text(node.Attributes.GetNamedItem("Text").Value);
				}
				return outputNode;
			}
			else
			{
				return null;
			}
		}

		private Element ParseNode(XmlNode node)
		{
			// A node that yields no span is dropped together with its whole subtree.
			var thisOutputNode = WriteNodeAttributes(node);
			if (thisOutputNode != null)
			{
				var jsThisLi = Document.CreateElement("li");
				jsThisLi.AppendChild(thisOutputNode);
				//has children
				if (node.ChildNodes != null && node.ChildNodes.Count > 0)
				{
					// A child ul is added whenever the node has any child nodes, even if none of
					// them produce an entry; in that case the ul stays empty.
					var jsChildUl = Document.CreateElement("ul");
					for (int i = 0; i < node.ChildNodes.Count; i++)
					{
						var childOutputNode = ParseNode(node.ChildNodes[i]);
						if (childOutputNode != null)
						{
							jsChildUl.AppendChild(childOutputNode);
						}
					}
					jsThisLi.AppendChild(jsChildUl);
				}
				return jsThisLi;
			}
			else
			{
				return null;
			}
		}

		private void OnTreeViewDefaultClick(Element target)
		{
			if (ElementClickEvent != null)
			{
				ElementClickEvent(target.GetAttribute("Bookmark").ToString());
			}
		}
	}
}
