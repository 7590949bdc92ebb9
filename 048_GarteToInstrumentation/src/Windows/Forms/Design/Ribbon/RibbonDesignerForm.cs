using System.Windows.Forms;
using GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon
{
	/// <summary>
	/// The ribbon variant of the designer window: the Home tab holds the toolbox, and a context tab
	/// for the selected element's type (<see cref="ContextTabManager"/>) sets its appearance.
	/// </summary>
	public class RibbonDesignerForm : DesignerForm, IDesignerService
	{
		private bool isDialog = true;
		private TabControl ribbon = new TabControl();
		private ContextTabManager contextTabs;

		public RibbonDesignerForm()
		{
			TabPage home = new TabPage(GetString("Home", "Home"));
			home.Controls.Add(toolbox);
			ribbon.TabPages.Add(home);
			ribbon.Dock = DockStyle.Top;
			ribbon.Height = 64;
			Controls.Add(ribbon);
			// The menu stays the last control, so it is docked above the ribbon.
			Controls.SetChildIndex(menu, Controls.Count - 1);
			contextTabs = new ContextTabManager(ribbon, this);
		}

		/// <summary>
		/// Gets or sets whether the window is a dialog, closed with OK or Cancel, rather than the
		/// program's main window.
		/// </summary>
		public bool IsDialog
		{
			get { return isDialog; }
			set
			{
				isDialog = value;
				buttons.Visible = value;
			}
		}

		protected override void OnSelectionChanged()
		{
			contextTabs.ShowTab(SelectedElement);
		}

		protected override void UpdateAll()
		{
			base.UpdateAll();
			contextTabs.UpdateValues();
		}

		void IDesignerService.UpdateAll()
		{
			UpdateAll();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				contextTabs.Dispose();
			base.Dispose(disposing);
		}
	}
}
