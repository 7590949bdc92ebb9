using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.DOM;
using IContainerControl = GarteTo.Reporting.DOM.IContainerControl;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// The document tree window: the document, its pages and the controls they hold. Choosing a
	/// node selects its control; dragging a node onto another moves the control before, after
	/// or into that one (or reorders the pages), as one undo step.
	/// </summary>
	[ToolboxItem(true)]
	public class DesignerDocumentTree : DesignerToolControl
	{
		private TreeView treeView = new TreeView();
		/// <summary>
		/// Set while the tree is rebuilt or re-selected from the designer, so the AfterSelect
		/// handler does not send that selection back to the designer as if the user had clicked it.
		/// </summary>
		private bool updating;

		public DesignerDocumentTree()
		{
			treeView.Dock = DockStyle.Fill;
			treeView.HideSelection = false;
			treeView.AllowDrop = true;
			treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
			treeView.ItemDrag += new ItemDragEventHandler(treeView_ItemDrag);
			treeView.DragOver += new DragEventHandler(treeView_DragOver);
			treeView.DragDrop += new DragEventHandler(treeView_DragDrop);
			Controls.Add(treeView);
			// UpdateTool skips all work while the window is hidden, so showing it rebuilds the
			// tree from scratch and catches up on changes made meanwhile.
			VisibleChanged += delegate { if (Visible && Designer != null) UpdateTool(new DesignerToolArgs { Init = true }); };
		}

		public override void UpdateTool(DesignerToolArgs args)
		{
			if (!Visible || Designer == null)
				return;
			updating = true;
			try
			{
				// The tree is rebuilt before a node is selected, because SelectNode looks nodes up
				// by their Tag in the current tree.
				if (args.Init || args.DocumentChanged)
					BuildTree();
				if (args.Init || args.DocumentChanged || args.SelectionChange)
					SelectNode(Designer.Selection.SelectedObject);
			}
			finally
			{
				updating = false;
			}
		}

		private void BuildTree()
		{
			treeView.BeginUpdate();
			treeView.Nodes.Clear();
			Document document = Designer.Document;
			if (document != null)
			{
				TreeNode root = treeView.Nodes.Add(NodeText(document));
				root.Tag = document;
				foreach (Page page in document.Pages)
					AddNode(root.Nodes, page);
				root.ExpandAll();
			}
			treeView.EndUpdate();
		}

		private static string NodeText(ReportComponent component)
		{
			return component.Name + " (" + Language.CurrentLanguage.GetString("Reporting.Controls", component.GetType().Name, component.GetType().Name) + ")";
		}

		private static void AddNode(TreeNodeCollection nodes, ReportControl control)
		{
			TreeNode node = nodes.Add(NodeText(control));
			node.Tag = control;
			IContainerControl container = control as IContainerControl;
			if (container != null)
				foreach (ReportControl child in container.Controls)
					AddNode(node.Nodes, child);
		}

		private void SelectNode(object component)
		{
			TreeNode node = FindNode(treeView.Nodes, component);
			if (node != null)
				treeView.SelectedNode = node;
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, object component)
		{
			foreach (TreeNode node in nodes)
			{
				// Tags are compared by reference, and the first match in depth-first order wins.
				if (node.Tag == component)
					return node;
				TreeNode found = FindNode(node.Nodes, component);
				if (found != null)
					return found;
			}
			return null;
		}

		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (!updating && e.Node != null)
				Designer.Selection.SelectedObject = e.Node.Tag;
		}

		private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			TreeNode node = e.Item as TreeNode;
			// Only controls can be dragged; the document root cannot.
			if (node != null && node.Tag is ReportControl)
				DoDragDrop(node, DragDropEffects.Move);
		}

		/// <summary>
		/// Finds where a node dragged to the point would go: before the node under it in its
		/// upper quarter, after it in its lower quarter, and into it between.
		/// </summary>
		private DragDropHelper GetHelper(DragEventArgs e)
		{
			TreeNode dragged = e.Data.GetData(typeof(TreeNode)) as TreeNode;
			Point point = treeView.PointToClient(new Point(e.X, e.Y));
			TreeNode target = treeView.GetNodeAt(point);
			// The document root and the dragged node itself are not drop targets.
			if (dragged == null || target == null || target == dragged || !(target.Tag is ReportControl))
				return null;
			// Dropping a node onto one of its own descendants would put a control inside itself,
			// so that is refused.
			for (TreeNode parent = target.Parent; parent != null; parent = parent.Parent)
				if (parent == dragged)
					return null;
			Rectangle bounds = target.Bounds;
			// Example: with Top 32 and Height 16, the quarter is 4, so Y below 36 is Before, Y
			// above 44 is After, and anything between is Into.
			DragDropHelper.DropPlace place = point.Y < bounds.Top + bounds.Height / 4 ? DragDropHelper.DropPlace.Before :
				point.Y > bounds.Bottom - bounds.Height / 4 ? DragDropHelper.DropPlace.After : DragDropHelper.DropPlace.Into;
			return new DragDropHelper((ReportControl)dragged.Tag, (ReportControl)target.Tag, place);
		}

		private void treeView_DragOver(object sender, DragEventArgs e)
		{
			// This runs the same test as the drop, so the cursor shows exactly which drops will be
			// accepted.
			e.Effect = GetHelper(e) != null ? DragDropEffects.Move : DragDropEffects.None;
		}

		private void treeView_DragDrop(object sender, DragEventArgs e)
		{
			DragDropHelper helper = GetHelper(e);
			if (helper != null)
				Designer.MoveNode(helper);
		}
	}
}
