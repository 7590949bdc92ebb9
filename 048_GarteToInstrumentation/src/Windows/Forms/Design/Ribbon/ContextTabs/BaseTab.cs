using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.SubGroups;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs
{
	/// <summary>
	/// A context tab of the ribbon, shown while an element of its type is selected: an Appearence
	/// and a Bindings group, which the tabs of the element types fill with sub-groups.
	/// </summary>
	internal class BaseTab : TabPage
	{
		private ContextTabManager contextManager;
		private ToolStrip appearenceGroup;
		private ToolStrip bindingsGroup;
		private ArrayList subGroups = new ArrayList();

		public BaseTab(Type elementType, ContextTabManager contextManager)
		{
			this.contextManager = contextManager;
			Text = DesignerForm.GetString(elementType.Name, elementType.Name);
			appearenceGroup = CreateGroup(DesignerForm.GetString("Appearence", "Appearence"));
			bindingsGroup = CreateGroup(DesignerForm.GetString("Bindings", "Bindings"));
			FlowLayoutPanel groups = new FlowLayoutPanel();
			groups.Dock = DockStyle.Fill;
			groups.WrapContents = false;
			groups.Controls.AddRange(new Control[] { appearenceGroup, bindingsGroup });
			Controls.Add(groups);
		}

		/// <summary>
		/// A group is a tool strip that starts with its caption.
		/// </summary>
		private static ToolStrip CreateGroup(string caption)
		{
			ToolStrip group = new ToolStrip();
			group.Dock = DockStyle.None;
			group.GripStyle = ToolStripGripStyle.Hidden;
			ToolStripLabel label = new ToolStripLabel(caption);
			label.Font = new Font(label.Font, FontStyle.Bold);
			group.Items.Add(label);
			return group;
		}

		public ContextTabManager ContextManager
		{
			get { return contextManager; }
		}

		public ToolStrip AppearenceGroup
		{
			get { return appearenceGroup; }
		}

		public ToolStrip BindingsGroup
		{
			get { return bindingsGroup; }
		}

		/// <summary>
		/// Gets the sub-groups that <see cref="ContextTabManager.BuildUpGroup"/> put on the tab.
		/// </summary>
		public ArrayList SubGroups
		{
			get { return subGroups; }
		}

		/// <summary>
		/// Shows the values of the selected element in the sub-groups.
		/// </summary>
		public void UpdateValues()
		{
			foreach (SubGroup subGroup in subGroups)
				subGroup.UpdateValues();
		}
	}
}
