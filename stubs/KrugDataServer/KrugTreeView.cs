// Part of the stand-in for the KRUG-2000 SCADA's client assembly (see KrugBase.cs): the tree of
// the tables of a base (and, where LoadRows is set, their records) that the vendor's dialogs show.
using System.Data;
using System.Windows.Forms;

namespace KrugDataServer
{
	/// <summary>
	/// What a node of the tree stands for: a table, or a record of it.
	/// </summary>
	public class KrugTreeTag
	{
		public CKrugTable Table;
		public DataRow Row;
	}

	/// <summary>
	/// Shows the tables of a base.
	/// </summary>
	public class KrugTreeView : TreeView
	{
		private CKrugBase source;

		/// <summary>
		/// Gets or sets whether the records of each table are shown below it.
		/// </summary>
		public bool LoadRows { get; set; }

		/// <summary>
		/// Gets or sets the base shown; setting it fills the tree.
		/// </summary>
		public CKrugBase Source
		{
			get { return source; }
			set
			{
				source = value;
				Nodes.Clear();
				if (source == null)
					return;
				foreach (uint id in source.Server.TableIds)
				{
					CKrugTable table = source.LoadTable(id, LoadRows);
					TreeNode node = Nodes.Add(string.Format("{0} ({1})", table.TableName, id));
					node.Tag = new KrugTreeTag { Table = table };
					foreach (DataRow row in table.Rows)
						node.Nodes.Add(string.Format("{0} {1}", row[0], row[1])).Tag = new KrugTreeTag { Table = table, Row = row };
				}
			}
		}

		/// <summary>
		/// Gets what the selected node stands for, or null.
		/// </summary>
		public KrugTreeTag SelectedTag
		{
			get { return SelectedNode == null ? null : (KrugTreeTag)SelectedNode.Tag; }
		}

		/// <summary>
		/// Selects the node of a table.
		/// </summary>
		public void Select(uint tableId)
		{
			foreach (TreeNode node in Nodes)
				if (((KrugTreeTag)node.Tag).Table.TableId == tableId)
					SelectedNode = node;
		}
	}
}
