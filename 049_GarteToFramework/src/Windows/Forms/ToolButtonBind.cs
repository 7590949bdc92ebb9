/*
 * Connects a ToolBarButton to an action. Because a ToolBarButton has no click event of its own,
 * Bind subscribes to the parent toolbar's ButtonClick and the handler filters for this button.
 * Update copies tooltip, pushed state, enabled state and image index from the action.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Windows.Forms
{
	[ExcludeDocumentation]
	public class ToolButtonBind : ActionBind
	{
		public ToolBarButton Button
		{
			get { return Component as ToolBarButton; }
		}

		#region Bind methods
		protected override void Bind()
		{
			// When the button has no parent toolbar yet, nothing is subscribed, so clicks do not
			// reach the action.
			if (Button.Parent != null)
				Button.Parent.ButtonClick += new ToolBarButtonClickEventHandler(Parent_ButtonClick);
		}

		protected override void Unbind()
		{
			// Removal succeeds only if Parent is the same toolbar that Bind subscribed to.
			if (Button.Parent != null)
				Button.Parent.ButtonClick -= new ToolBarButtonClickEventHandler(Parent_ButtonClick);
		}
		#endregion

		#region Update methods
		public override void Update()
		{
			Button.ToolTipText = Action.Tooltip;
			// Pushed shows the action's checked state as a pressed button.
			Button.Pushed = Action.Checked;
			Button.Enabled = Action.Enabled;
			Button.ImageIndex = Action.ImageIndex;
		}
		#endregion

		private void Parent_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// The toolbar raises one event for all of its buttons, so only clicks on this button
			// run the action.
			if (e.Button == Button)
				Action.ExecuteAction(sender);
		}
	}
}
