using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// Edits the content of a rich text control; it is read back as RTF or as plain text.
	/// </summary>
	internal class RichTextEditorForm : Form, IRichTextEditorForm
	{
		private RichTextBox richTextBox = new RichTextBox();
		private FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public RichTextEditorForm()
		{
			Language lang = Language.CurrentLanguage;
			Text = lang.GetString("Reporting.DOM.Design.RichTextEditorForm", "Title", "Rich text");
			ShowInTaskbar = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(560, 360);
			richTextBox.Name = "richTextBox";
			richTextBox.Dock = DockStyle.Fill;
			okButton.Text = lang.GetString("Common.Dialogs", "OK", "OK");
			okButton.DialogResult = DialogResult.OK;
			cancelButton.Text = lang.GetString("Common.Dialogs", "Cancel", "Cancel");
			cancelButton.DialogResult = DialogResult.Cancel;
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.FlowDirection = FlowDirection.RightToLeft;
			buttonPanel.Height = 34;
			buttonPanel.Controls.AddRange(new Control[] { cancelButton, okButton });
			Controls.Add(richTextBox);
			Controls.Add(buttonPanel);
			CancelButton = cancelButton;
			ActiveControl = richTextBox;
		}

		/// <summary>
		/// Gets or sets the content as RTF; an empty value (a new control's) empties the box.
		/// </summary>
		public string RtfText
		{
			get { return richTextBox.Rtf; }
			set
			{
				if (string.IsNullOrEmpty(value))
					richTextBox.Clear();
				else
					richTextBox.Rtf = value;
			}
		}

		/// <summary>
		/// Gets or sets the content as plain text.
		/// </summary>
		public string SimpleText
		{
			get { return richTextBox.Text; }
			set { richTextBox.Text = value; }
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
