using System.Windows.Forms;
using GarteTo.Reporting.Designer.Actions;
using GarteTo.Reporting.DOM;
using Action = GarteTo.Reporting.Windows.Forms.Action;

namespace GarteTo.Reporting.Designer.ContextMenuModel
{
	/// <summary>
	/// Fills the context menu of the design area each time it opens: the commands on the
	/// selected controls (edit, clipboard, order) when controls are selected, then the mouse
	/// modes.
	/// </summary>
	internal class ContextMenuManager
	{
		private ReportDesigner designer;
		private ToolStripMenuItem editItem = new ToolStripMenuItem();
		private ToolStripMenuItem bringToFrontItem = new ToolStripMenuItem();
		private ToolStripMenuItem sendToBackItem = new ToolStripMenuItem();

		public ContextMenuManager(ReportDesigner designer)
		{
			this.designer = designer;
			designer.ActionByItem["ReportControlEdit"].BindControl(editItem);
			designer.Actions["BringToFront"].BindControl(bringToFrontItem);
			designer.Actions["SendToBack"].BindControl(sendToBackItem);
		}

		/// <summary>
		/// Puts the items that apply now into the menu.
		/// </summary>
		public void FillMenu(ContextMenuStrip menu)
		{
			menu.Items.Clear();
			SelectionGroup selection = designer.Selection;
			bool controlsSelected = !selection.IsEmpty && !(selection.Main is Page);
			if (controlsSelected)
			{
				if (designer.ActionByItem["ReportControlEdit"].Enabled)
					menu.Items.Add(editItem);
				menu.Items.AddRange(designer.EditMenuItems);
				menu.Items.Add(new ToolStripSeparator());
				menu.Items.Add(bringToFrontItem);
				menu.Items.Add(sendToBackItem);
			}
			else if (designer.Actions["PasteObjects"].Enabled)
			{
				menu.Items.AddRange(designer.EditMenuItems);
			}
			if (menu.Items.Count > 0)
				menu.Items.Add(new ToolStripSeparator());
			menu.Items.AddRange(designer.MouseModeMenuItems);
		}
	}
}
