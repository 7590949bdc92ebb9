/*
 * Connects a WinForms MenuItem to an action: Bind and Unbind attach and detach the Click handler
 * that runs the action, and Update copies the action's text, enabled and checked state onto the
 * item.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Windows.Forms
{
	[ExcludeDocumentation]
	public class MenuItemBind : ActionBind
	{
		public MenuItem Item
		{
			// The as cast yields null when the bound component is not a MenuItem.
			get { return Component as MenuItem; }
		}

		#region Bind methods
		protected override void Bind()
		{
			// Each Bind adds one handler, so calling Bind twice without Unbind would run the
			// action twice per click.
			Item.Click += new EventHandler(Item_Click);
		}

		protected override void Unbind()
		{
			Item.Click -= new EventHandler(Item_Click);
		}
		#endregion

		#region Update methods
		public override void Update()
		{
			Item.Text = Action.Text;
			Item.Enabled = Action.Enabled;
			Item.Checked = Action.Checked;
		}
		#endregion

		private void Item_Click(object sender, EventArgs e)
		{
			Action.ExecuteAction(sender);
		}
	}
}
