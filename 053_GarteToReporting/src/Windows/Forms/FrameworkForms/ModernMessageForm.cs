/*
 * Shows a Krypton-styled modal message with a caption and a "don't show again" checkbox, and
 * reports the user's choice.
 */
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Windows.Forms.FrameworkForms
{
	[ExcludeDocumentation]
	public partial class ModernMessageForm : ComponentFactory.Krypton.Toolkit.KryptonForm, IMessageForm
	{
		public ModernMessageForm()
		{
			InitializeComponent();
		}

		public static bool Show(string message, string caption)
		{
			using (var form = new MessageForm())
				return form.ShowForm(message, caption);
		}

		#region IMessageForm Members

		public bool ShowForm(string message, string caption)
		{
			messageLabel.Text = message;
			Text = caption;

			// True only when the dialog closes with OK and the checkbox is ticked; closing any
			// other way returns false.
			return (ShowDialog() == DialogResult.OK) && selectionCheckBox.Checked;
		}

		#endregion

		protected override void OnLoad(System.EventArgs e)
		{
			lp.Localize();
			base.OnLoad(e);
		}
	}
}
