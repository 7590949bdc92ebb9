/*
 * Binds an Action to a button: a click runs the action with the button as sender, and Update
 * copies the action's text, enabled state and image index onto the button.
 */
namespace GarteTo.Framework.Windows.Forms
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;

	[ExcludeDocumentation]
	public class ButtonBind : ActionBind
	{
		/// <summary>
		/// Null when the bound component is not a ButtonBase.
		/// </summary>
		public ButtonBase Button { get { return (Component as ButtonBase); } }
	
		protected override void Bind()
		{
			Button.Click += new EventHandler(Control_Click);
		}
		protected override void Unbind()
		{
			Button.Click -= new EventHandler(Control_Click);
		}
		public override void Update()
		{
			Button.Text = Action.Text;
			Button.Enabled = Action.Enabled;
			Button.ImageIndex = Action.ImageIndex;
		}
		private void Control_Click(object sender, EventArgs e)
		{
			Action.ExecuteAction(sender);
		}
	}
}
