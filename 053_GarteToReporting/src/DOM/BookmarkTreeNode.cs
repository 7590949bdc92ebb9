using System.Collections.Generic;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A node of the document map: the bookmark text and the rendered control it leads to.
	/// </summary>
	public class BookmarkTreeNode
	{
		private string text;
		private ReportControl control;
		private List<BookmarkTreeNode> nodes = new List<BookmarkTreeNode>();

		/// <summary>
		/// Initializes a new node with its text and control.
		/// </summary>
		public BookmarkTreeNode(string text, ReportControl control)
		{
			this.text = text;
			this.control = control;
		}

		/// <summary>
		/// Gets the text of the node.
		/// </summary>
		public string Text
		{
			get { return text; }
		}

		/// <summary>
		/// Gets the control the node leads to; null for the root.
		/// </summary>
		public ReportControl Control
		{
			get { return control; }
		}

		/// <summary>
		/// Gets the child nodes.
		/// </summary>
		public List<BookmarkTreeNode> Nodes
		{
			get { return nodes; }
		}
	}
}
