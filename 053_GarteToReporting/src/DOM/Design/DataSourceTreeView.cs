using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Data;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// A tree of the data sources a report is designed on: each source with the collections it
	/// holds and, when asked, their fields. A node's tag is the navigator of its data, and its
	/// path (<see cref="CurrentPath"/>) is what a report binds to.
	/// </summary>
	[ToolboxItem(false)]
	internal class DataSourceTreeView : TreeView
	{
		/// <summary>
		/// How deep collections and fields are looked for under a data source.
		/// </summary>
		private const int MaxDepth = 4;

		private IDataSourceManager manager;
		private string dataSource = string.Empty;
		private DataSourceTreeType dataSourceTreeType = DataSourceTreeType.All;

		public DataSourceTreeView()
		{
			HideSelection = false;
			PathSeparator = ".";
		}

		/// <summary>
		/// Gets or sets the data sources shown.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IDataSourceManager Manager
		{
			get { return manager; }
			set { manager = value; }
		}

		/// <summary>
		/// Gets or sets the data source the tree shows alone when its type is ByDataSource.
		/// </summary>
		[DefaultValue("")]
		public string DataSource
		{
			get { return dataSource; }
			set { dataSource = value ?? string.Empty; }
		}

		/// <summary>
		/// Gets or sets which data sources are shown.
		/// </summary>
		[DefaultValue(DataSourceTreeType.All)]
		public DataSourceTreeType DataSourceTreeType
		{
			get { return dataSourceTreeType; }
			set { dataSourceTreeType = value; }
		}

		/// <summary>
		/// Gets the path of the selected node, such as "Orders.Lines", or the text of the node
		/// that stands for no data source.
		/// </summary>
		[Browsable(false)]
		public string CurrentPath
		{
			get
			{
				if (SelectedNode == null)
					return string.Empty;
				return SelectedNode.Tag != null ? GetPath(SelectedNode) : SelectedNode.Text;
			}
		}

		/// <summary>
		/// Gets the path of a node; a name with a dot in it is put in brackets.
		/// </summary>
		public static string GetPath(TreeNode node)
		{
			List<string> names = new List<string>();
			for (TreeNode n = node; n != null && n.Tag != null; n = n.Parent)
				names.Insert(0, n.Name.IndexOf('.') >= 0 ? "[" + n.Name + "]" : n.Name);
			StringBuilder path = new StringBuilder();
			foreach (string name in names)
			{
				if (path.Length > 0)
					path.Append('.');
				path.Append(name);
			}
			return path.ToString();
		}

		/// <summary>
		/// Fills the tree and selects the node of the path. The first node may stand for no data
		/// source (its tag is null); fields are shown only when asked for.
		/// </summary>
		public void BuildTree(string selectedPath, bool addNoneNode, bool showFields)
		{
			BeginUpdate();
			try
			{
				Nodes.Clear();
				if (addNoneNode)
					Nodes.Add(string.Empty, Language.CurrentLanguage.GetString("Reporting.Designer", "NoDataSource", "(none)"));
				if (manager == null)
					return;
				foreach (string name in manager.GetKnownDataSourceNames())
				{
					if (dataSourceTreeType == DataSourceTreeType.ByDataSource && dataSource.Length > 0 &&
						DataNavigationManager.StringToPath(dataSource)[0] != name)
						continue;
					DataNavigator navigator = DataNavigator.CreateNavigator(manager.GetDataSource(name));
					TreeNode node = Nodes.Add(name, name);
					node.Tag = navigator;
					AddChildren(node, navigator, showFields, 1);
				}
				SelectPath(selectedPath);
			}
			finally
			{
				EndUpdate();
			}
		}

		private static void AddChildren(TreeNode node, DataNavigator navigator, bool showFields, int depth)
		{
			if (depth > MaxDepth)
				return;
			DataNavigator[] children;
			try
			{
				children = navigator.GetChildNavigators();
			}
			catch (DataNavigationException)
			{
				return;
			}
			foreach (DataNavigator child in children)
			{
				if (!showFields && !child.IsCollection)
					continue;
				TreeNode childNode = node.Nodes.Add(child.Name, child.Name);
				childNode.Tag = child;
				AddChildren(childNode, child, showFields, depth + 1);
			}
		}

		private void SelectPath(string path)
		{
			TreeNodeCollection nodes = Nodes;
			TreeNode found = null;
			foreach (string name in DataNavigationManager.StringToPath(path))
			{
				TreeNode[] matches = nodes.Find(name, false);
				if (matches.Length == 0)
					break;
				found = matches[0];
				nodes = found.Nodes;
			}
			if (found != null)
			{
				SelectedNode = found;
				found.EnsureVisible();
			}
			else if (Nodes.Count > 0)
			{
				SelectedNode = Nodes[0];
			}
		}
	}
}
