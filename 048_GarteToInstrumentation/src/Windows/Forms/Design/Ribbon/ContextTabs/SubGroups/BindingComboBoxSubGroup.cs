using System.Windows.Forms;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.SubGroups
{
	/// <summary>
	/// The binding of the selected element, chosen in a combo box. No element type of this
	/// repository takes a binding (the bindings and their predefined templates are in no part),
	/// so the box stays empty and disabled.
	/// </summary>
	internal class BindingComboBoxSubGroup : SubGroup
	{
		private ToolStripComboBox binding = new ToolStripComboBox();

		public BindingComboBoxSubGroup(ContextTabManager contextManager)
			: base(contextManager)
		{
			binding.DropDownStyle = ComboBoxStyle.DropDownList;
			binding.Enabled = false;
			Items.AddRange(new ToolStripItem[] { new ToolStripLabel(DesignerForm.GetString("Binding", "Binding")), binding });
		}

		protected override void OnUpdateValues()
		{
		}
	}
}
