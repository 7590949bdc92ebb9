using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Reporting.Windows.Forms
{
	/// <summary>
	/// Binds a menu item or tool strip button to an action.
	/// </summary>
	public class ToolStripItemActionBind : ActionBind
	{
		public ToolStripItemActionBind(ToolStripItem item)
		{
			SetComponent(item);
		}

		public ToolStripItem Item
		{
			get { return (ToolStripItem)Component; }
		}

		protected override void Bind()
		{
			// Unbind removes a new delegate that compares equal to this one, since both name the
			// same method on the same object.
			Item.Click += new EventHandler(Item_Click);
		}

		protected override void Unbind()
		{
			Item.Click -= new EventHandler(Item_Click);
		}

		private void Item_Click(object sender, EventArgs e)
		{
			// A click while no action is bound does nothing.
			if (Action != null)
				Action.ExecuteAction();
		}

		/// <summary>
		/// A menu item keeps its own text and image when the action has none.
		/// </summary>
		public override void Update()
		{
			// Unlike a click, Update requires an action to be bound.
			Item.Enabled = Action.Enabled;
			Item.Visible = Action.Visible;
			if (Action.ToolTip.Length > 0)
				Item.ToolTipText = Action.ToolTip;
			if (Action.Image != null)
				Item.Image = Action.Image;
			if (Item is ToolStripMenuItem)
			{
				if (Action.Text.Length > 0)
					Item.Text = Action.Text;
				((ToolStripMenuItem)Item).Checked = Action.Checked;
				// Shortcut values are Keys combinations, so the cast lets the Keys converter give
				// the text shown beside the item.
				if (Action.Shortcut != Shortcut.None)
					((ToolStripMenuItem)Item).ShortcutKeyDisplayString = TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)Action.Shortcut);
			}
			else if (Item is ToolStripButton)
			{
				if (Action.Text.Length > 0)
					Item.Text = Action.Text;
				// A button without an image shows its text too, so it never appears blank.
				Item.DisplayStyle = Action.ShowTextInToolBar || Item.Image == null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
				((ToolStripButton)Item).Checked = Action.Checked;
			}
		}
	}
}
