using System;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Windows.Forms;

namespace GarteTo.Reporting.View.V6
{
	/// <summary>
	/// The main menu of the V6 preview forms: File, View, Navigate, Document and Help, each item
	/// bound to the viewer's action of the same name.
	/// </summary>
	internal class ReportViewerMenu : MenuStrip
	{
		/// <summary>
		/// Builds the menus over the viewer's actions.
		/// </summary>
		public void InitMenu(ActionCollection actions)
		{
			Items.Clear();
			ToolStripMenuItem exit = new ToolStripMenuItem(Language.CurrentLanguage.GetString("Reporting.View.PreviewForm", "ExitViewer", "E&xit viewer"));
			exit.Click += delegate { FindForm().Close(); };
			AddMenu(actions, "File", "&File", ReportViewerActions.Load, ReportViewerActions.Save, ReportViewerActions.Export, null,
				ReportViewerActions.Print, null).DropDownItems.Add(exit);
			AddMenu(actions, "View", "&View", ReportViewerActions.Pan, ReportViewerActions.ZoomIn, ReportViewerActions.ZoomOut,
				ReportViewerActions.DynamicZoom, ReportViewerActions.ZoomRectangle, null, ReportViewerActions.WholePage,
				ReportViewerActions.PageWidth, ReportViewerActions.ActualSize, null, ReportViewerActions.CustomZoom);
			AddMenu(actions, "Navigate", "&Navigate", ReportViewerActions.FirstPage, ReportViewerActions.PrevPage,
				ReportViewerActions.NextPage, ReportViewerActions.LastPage, null, ReportViewerActions.GotoPage, null,
				ReportViewerActions.Backwards, ReportViewerActions.Forward);
			AddMenu(actions, "Document", "&Document", ReportViewerActions.Find, null, ReportViewerActions.RefreshReport,
				ReportViewerActions.EditReport);
			AddMenu(actions, "Help", "&Help", ReportViewerActions.About);
		}

		/// <summary>
		/// Adds a menu of items bound to the named actions; a null name is a separator.
		/// </summary>
		private ToolStripMenuItem AddMenu(ActionCollection actions, string key, string text, params string[] names)
		{
			ToolStripMenuItem menu = new ToolStripMenuItem(Language.CurrentLanguage.GetString("Reporting.View.PreviewForm", key, text));
			foreach (string name in names)
			{
				if (name == null)
				{
					menu.DropDownItems.Add(new ToolStripSeparator());
					continue;
				}
				ToolStripMenuItem item = new ToolStripMenuItem();
				actions[name].BindControl(item);
				menu.DropDownItems.Add(item);
			}
			Items.Add(menu);
			return menu;
		}
	}
}
