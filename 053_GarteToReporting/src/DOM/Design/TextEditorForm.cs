using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// Edits a plain text: the text of a text box, the code of a bar code.
	/// </summary>
	internal class TextEditorForm : Form, ITextEditorForm
	{
		/// <summary>
		/// Qualified because a type named TextBox in an enclosing namespace would be found before
		/// the using directives.
		/// </summary>
		private System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
		private FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public TextEditorForm()
		{
			Language lang = Language.CurrentLanguage;
			Text = lang.GetString("Reporting.DOM.Design.TextEditorForm", "Title", "Text");
			ShowInTaskbar = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 240);
			textBox.Name = "textBox";
			textBox.Multiline = true;
			// Enter adds a line break, and no AcceptButton is set, so only the OK button accepts;
			// Escape cancels.
			textBox.AcceptsReturn = true;
			textBox.ScrollBars = ScrollBars.Vertical;
			textBox.Dock = DockStyle.Fill;
			okButton.Text = lang.GetString("Common.Dialogs", "OK", "OK");
			okButton.DialogResult = DialogResult.OK;
			cancelButton.Text = lang.GetString("Common.Dialogs", "Cancel", "Cancel");
			cancelButton.DialogResult = DialogResult.Cancel;
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.FlowDirection = FlowDirection.RightToLeft;
			buttonPanel.Height = 34;
			// Right-to-left flow puts Cancel, added first, at the right edge.
			buttonPanel.Controls.AddRange(new Control[] { cancelButton, okButton });
			Controls.Add(textBox);
			Controls.Add(buttonPanel);
			CancelButton = cancelButton;
			// Typing goes straight into the text box when the form opens.
			ActiveControl = textBox;
		}

		/// <summary>
		/// Gets or sets the edited text.
		/// </summary>
		public string ResultText
		{
			get { return textBox.Text; }
			// A null value leaves the box empty, so the getter returns an empty string.
			set { textBox.Text = value; }
		}

		#region IFormBase Members

		DialogResult IFormBase.ShowDialog()
		{
			return ShowDialog();
		}

		DialogResult IFormBase.ShowDialog(IWin32Window owner)
		{
			return ShowDialog(owner);
		}

		void IFormBase.Show()
		{
			Show();
		}

		void IFormBase.Show(IWin32Window owner)
		{
			Show(owner);
		}

		void IFormBase.Close()
		{
			Close();
		}

		#endregion
	}
}
