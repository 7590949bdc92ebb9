using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms.Design;

namespace GarteTo.Framework.Windows.Forms
{
	/// <summary>
	/// Shows a message with OK and Cancel.
	/// </summary>
	public class MessageForm : StandardDialog, IMessageForm
	{
		private Label label = new Label();

		public MessageForm()
		{
			ClientSize = new Size(360, 140);
			SetContent(label);
		}

		public bool ShowForm(string message, string caption)
		{
			label.Text = message;
			Text = caption;
			// This is true only for OK; Cancel, Esc or closing the window gives false.
			return ShowDialog() == DialogResult.OK;
		}
	}
}
