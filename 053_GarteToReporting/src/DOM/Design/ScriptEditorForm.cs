using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.VelneNo;
using GarteTo.Reporting.VelneNo.Editor;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// Edits a script in a <see cref="SyntaxEdit"/> highlighted by the script's parser; OK keeps
	/// the edited text.
	/// </summary>
	internal class ScriptEditorForm : Form, IScriptEditorForm
	{
		private const string section = "Reporting.DOM.Design.ScriptEditorForm";

		private SyntaxEdit syntaxEdit = new SyntaxEdit();
		private FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public ScriptEditorForm()
		{
			Language lang = Language.CurrentLanguage;
			Text = lang.GetString(section, "Title", "Script editor");
			ShowInTaskbar = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(640, 400);
			syntaxEdit.Name = "syntaxEdit";
			syntaxEdit.Dock = DockStyle.Fill;
			okButton.Text = lang.GetString("Common.Dialogs", "OK", "OK");
			okButton.DialogResult = DialogResult.OK;
			cancelButton.Text = lang.GetString("Common.Dialogs", "Cancel", "Cancel");
			cancelButton.DialogResult = DialogResult.Cancel;
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.FlowDirection = FlowDirection.RightToLeft;
			buttonPanel.Height = 34;
			buttonPanel.Controls.AddRange(new Control[] { cancelButton, okButton });
			Controls.Add(syntaxEdit);
			Controls.Add(buttonPanel);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ActiveControl = syntaxEdit;
		}

		/// <summary>
		/// Gets or sets the script.
		/// </summary>
		public string ScriptText
		{
			get { return syntaxEdit.Text; }
			set { syntaxEdit.Text = value; }
		}

		/// <summary>
		/// Puts the caret at a place of the script (X: column, Y: line, from 0).
		/// </summary>
		public Point Position
		{
			set { syntaxEdit.Position = value; }
		}

		/// <summary>
		/// Gets or sets the caption of the form, which names the script.
		/// </summary>
		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>
		/// Gets or sets the parser that highlights the script.
		/// </summary>
		public Parser Parser
		{
			get { return syntaxEdit.Lexer; }
			set { syntaxEdit.Lexer = value; }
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
