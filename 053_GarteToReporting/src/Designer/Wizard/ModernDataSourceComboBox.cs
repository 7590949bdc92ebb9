using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.DOM.Design;

namespace GarteTo.Reporting.Designer.Wizard
{
	/// <summary>
	/// Chooses a data source of the table wizard: the drop-down lists the paths of the data
	/// sources and of the collections they hold, as the data source tree shows them.
	/// </summary>
	[ToolboxItem(false)]
	internal class ModernDataSourceComboBox : ComboBox
	{
		private bool readOnly;

		/// <summary>
		/// Occurs when another data source is chosen.
		/// </summary>
		public event EventHandler DataSourcePathChanged;

		/// <summary>
		/// Lists the data sources of the manager and their collections.
		/// </summary>
		public void InitializeDataSourceTreeView(IDataSourceManager manager)
		{
			using (DataSourceTreeView tree = new DataSourceTreeView())
			{
				tree.Manager = manager;
				tree.BuildTree(null, false, false);
				BeginUpdate();
				Items.Clear();
				AddPaths(tree.Nodes);
				EndUpdate();
			}
		}

		private void AddPaths(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Tag != null)
					Items.Add(DataSourceTreeView.GetPath(node));
				AddPaths(node.Nodes);
			}
		}

		/// <summary>
		/// Gets or sets the path of the chosen data source.
		/// </summary>
		[DefaultValue("")]
		public string DataSourcePath
		{
			get { return Text; }
			set
			{
				value = value ?? string.Empty;
				if (value.Length > 0 && !Items.Contains(value))
					Items.Add(value);
				if (readOnly)
					SelectedItem = value.Length > 0 ? value : null;
				else
					Text = value;
				OnDataSourcePathChanged();
			}
		}

		/// <summary>
		/// Gets or sets whether a path can only be chosen from the list, not typed.
		/// </summary>
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return readOnly; }
			set
			{
				readOnly = value;
				DropDownStyle = value ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			}
		}

		protected override void OnSelectionChangeCommitted(EventArgs e)
		{
			base.OnSelectionChangeCommitted(e);
			OnDataSourcePathChanged();
		}

		private void OnDataSourcePathChanged()
		{
			if (DataSourcePathChanged != null)
				DataSourcePathChanged(this, EventArgs.Empty);
		}
	}
}
