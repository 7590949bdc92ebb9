using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.DOM.Design;

namespace GarteTo.Reporting.Windows.Forms
{
	/// <summary>
	/// Picks a field of the data sources; its expression reads the field's value.
	/// </summary>
	internal class DataFieldTreeViewForm : StandardDialog, IDataFieldTreeViewForm
	{
		private DataSourceTreeView treeView = new DataSourceTreeView();

		public DataFieldTreeViewForm()
		{
			Text = Language.CurrentLanguage.GetString("Reporting.Designer", "DataFields", "Data fields");
			treeView.NodeMouseDoubleClick += delegate(object sender, TreeNodeMouseClickEventArgs e)
			{
				if (e.Node.Tag != null)
					DialogResult = DialogResult.OK;
			};
			SetContent(treeView);
		}

		public DataSourceTreeView DataSourceTreeView
		{
			get { return treeView; }
		}

		/// <summary>
		/// Gets the expression of the chosen field, such as GetData("Orders.Amount"); empty when
		/// nothing is chosen.
		/// </summary>
		public string Expression
		{
			get
			{
				TreeNode node = treeView.SelectedNode;
				return node != null && node.Tag != null ? string.Format("GetData(\"{0}\")", treeView.CurrentPath) : string.Empty;
			}
		}
	}
}
