using System.Collections.Generic;
using System.Windows.Forms;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.SubGroups
{
	/// <summary>
	/// A run of ribbon items that edits one side of the selected element.
	/// </summary>
	internal abstract class SubGroup
	{
		private ContextTabManager contextManager;
		private List<ToolStripItem> items = new List<ToolStripItem>();

		/// <summary>
		/// True while <see cref="UpdateValues"/> sets the controls, so that their change events do
		/// not write the values back.
		/// </summary>
		protected bool updating;

		protected SubGroup(ContextTabManager contextManager)
		{
			this.contextManager = contextManager;
		}

		public ContextTabManager ContextManager
		{
			get { return contextManager; }
		}

		public List<ToolStripItem> Items
		{
			get { return items; }
		}

		/// <summary>
		/// Shows the selected element's values in the controls.
		/// </summary>
		public void UpdateValues()
		{
			updating = true;
			try
			{
				OnUpdateValues();
			}
			finally
			{
				updating = false;
			}
		}

		protected abstract void OnUpdateValues();

		/// <summary>
		/// Has the designer show the change of the element everywhere.
		/// </summary>
		protected void UpdateAll()
		{
			((IDesignerService)contextManager.GetService(typeof(IDesignerService))).UpdateAll();
		}
	}
}
