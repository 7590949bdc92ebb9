/*
 * Connects ToolStrip items to actions. The base bind attaches the item's Click handler to run the
 * action and, on Update, copies tooltip, enabled state and text. The button and menu-item
 * subclasses call the base Update and then also copy the action's checked state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Windows.Forms
{
	[ExcludeDocumentation]
	internal class ToolStripItemBind : ActionBind
	{
		public ToolStripItem ToolStripItem
		{
			// The as cast yields null when the bound component is not a ToolStripItem.
			get { return Component as ToolStripItem; }
		}

		#region Bind methods
		protected override void Bind()
		{
			// Each Bind adds one handler, so Bind and Unbind must pair up or the action would run
			// once per extra subscription.
			ToolStripItem.Click += new EventHandler(ToolStripItem_Click);
		}

		private void ToolStripItem_Click(object sender, EventArgs e)
		{
			// The clicked item is passed on as the sender of the action.
			Action.ExecuteAction(sender);
		}

		protected override void Unbind()
		{
			ToolStripItem.Click -= new EventHandler(ToolStripItem_Click);
		}
		#endregion

		#region Update methods
		public override void Update()
		{
			ToolStripItem.ToolTipText = Action.Tooltip;
			ToolStripItem.Enabled = Action.Enabled;
			ToolStripItem.Text = Action.Text;
		}
		#endregion

	}

	[ExcludeDocumentation]
	internal class ToolStripButtonBind : ToolStripItemBind
	{
		public ToolStripButton ToolStripButton
		{
			// The as cast yields null when the component is not a ToolStripButton.
			get { return Component as ToolStripButton; }
		}

		#region Update methods
		public override void Update()
		{
			// Shared properties are copied by the base first, then only the checked state is added
			// here.
			base.Update();
			ToolStripButton.Checked = Action.Checked;
		}
		#endregion

	}

	[ExcludeDocumentation]
	internal class ToolStripMenuItemBind : ToolStripItemBind
	{
		public ToolStripMenuItem ToolStripMenuItem
		{
			// The as cast yields null when the component is not a ToolStripMenuItem.
			get { return Component as ToolStripMenuItem; }
		}

		#region Update methods
		public override void Update()
		{
			base.Update();
			// ToolStripMenuItem shows Checked as a check mark beside its text.
			ToolStripMenuItem.Checked = Action.Checked;
		}
		#endregion

	}

}
