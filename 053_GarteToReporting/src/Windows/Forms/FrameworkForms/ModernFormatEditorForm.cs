using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Text;
using GarteTo.Framework.Text.Design;

namespace GarteTo.Reporting.Windows.Forms.FrameworkForms
{
	/// <summary>
	/// Edits a text format with the <see cref="ModernFormatEditorControl"/>.
	/// </summary>
	internal class ModernFormatEditorForm : KryptonForm, IFormatEditorForm
	{
		private ModernFormatEditorControl editor = new ModernFormatEditorControl();

		public ModernFormatEditorForm()
		{
			KryptonButton okButton = new KryptonButton();
			okButton.Values.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "OK", "OK");
			okButton.DialogResult = DialogResult.OK;
			KryptonButton cancelButton = new KryptonButton();
			cancelButton.Values.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "Cancel", "Cancel");
			cancelButton.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			// Right-to-left flow with Cancel added first places OK to the left of Cancel.
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = okButton.Height + 12;
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			editor.Dock = DockStyle.Fill;
			// The Fill editor is added before the Bottom panel, so the panel is docked first and
			// the editor fills what remains.
			Controls.Add(editor);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Text = Language.CurrentLanguage.GetString("Framework.Text.Design.FormatEditorForm", "FormatEditor", "Format");
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			MaximizeBox = false;
			// Sized to the editor's minimum plus the button strip.
			ClientSize = new Size(editor.MinimumSize.Width, editor.MinimumSize.Height + buttons.Height);
		}

		public ModernFormatEditorForm(TextFormat format)
			: this()
		{
			TextFormat = format;
		}

		/// <summary>
		/// Gets or sets the edited format; the general format, or a custom one without a mask,
		/// reads as null.
		/// </summary>
		public TextFormat TextFormat
		{
			get
			{
				// The general style, and a custom style with a blank mask, carry no formatting and
				// so read as null.
				TextFormat format = editor.TextFormat;
				if (format.FormatStyle == TextFormatStyle.General || (format.FormatStyle == TextFormatStyle.Custom && format.FormatMask.Trim() == string.Empty))
					return null;
				return format;
			}
			set { editor.TextFormat = value; }
		}
	}
}
