using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// The data sources of the designer's data source window: every source with its
	/// collections and fields. A node dragged onto the design area becomes a text box bound to
	/// the field, or, for a collection, a table made by the table wizard.
	/// </summary>
	[ToolboxItem(false)]
	internal class DataSourcesControl : UserControl
	{
		private DataSourceTreeView treeView = new DataSourceTreeView();
		private Page page;

		public DataSourcesControl()
		{
			treeView.Dock = DockStyle.Fill;
			treeView.ItemDrag += new ItemDragEventHandler(treeView_ItemDrag);
			Controls.Add(treeView);
		}

		/// <summary>
		/// Gets or sets the data sources shown.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IDataSourceManager Manager
		{
			get { return treeView.Manager; }
			set { treeView.Manager = value; }
		}

		/// <summary>
		/// Gets or sets the page being designed.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Page Page
		{
			get { return page; }
			set { page = value; }
		}

		/// <summary>
		/// Fills the tree, keeping the selected node.
		/// </summary>
		public void Build(DataBandBase band)
		{
			treeView.BuildTree(treeView.CurrentPath, false, true);
		}

		private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			TreeNode node = e.Item as TreeNode;
			if (node == null || node.Tag == null)
				return;
			string path = DataSourceTreeView.GetPath(node);
			ReportDragData data = new ReportDragData(path, string.Format("GetData(\"{0}\")", path), (DataNavigator)node.Tag);
			treeView.SelectedNode = node;
			DoDragDrop(data, DragDropEffects.Copy);
		}
	}
}
