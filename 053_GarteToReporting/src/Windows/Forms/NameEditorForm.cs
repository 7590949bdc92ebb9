/*
 * Implements the name dialog on StandardDialog: one text box, handed to SetContent and docked at
 * the top, holds NameText, and Caption reads and writes the window title (Text).
 */
namespace GarteTo.Reporting.Windows.Forms
{
	using GarteTo.Framework.Windows.Forms;
	using GarteTo.Framework.Windows.Forms.Design;

	using GarteTo.Reporting.DOM;

	/// <summary>
	/// Edits a name in one line; the caption tells what is named.
	/// </summary>
	internal class NameEditorForm : StandardDialog, INameEditorForm
	{
		private System.Windows.Forms.TextBox nameTextBox = new System.Windows.Forms.TextBox();

		public NameEditorForm()
		{
			ClientSize = new System.Drawing.Size(320, 70);
			SetContent(nameTextBox);
			nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
		}

		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}

		public string NameText
		{
			get { return nameTextBox.Text; }
			// Setting NameText before showing presets the box; reading it afterwards returns
			// whatever was typed.
			set { nameTextBox.Text = value; }
		}
	}
}
