using System;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;

namespace GarteTo.Olap.Windows.Forms
{
	/// <summary>
	/// Lets the user pick one of the predefined style sheets, previewed on a sample pivot table.
	/// </summary>
	public class AutoFormatDialog : Form
	{
		private ListBox stylesListBox = new ListBox();
		private StyleSheetViewer viewer = new StyleSheetViewer();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public AutoFormatDialog()
		{
			Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.AutoFormatDialog", "AutoFormat", "Auto format");
			ClientSize = new Size(520, 340);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;

			stylesListBox.Dock = DockStyle.Left;
			stylesListBox.Width = 160;
			stylesListBox.Items.AddRange(StyleSheet.GetStyles());
			stylesListBox.SelectedIndexChanged += new EventHandler(stylesListBox_SelectedIndexChanged);
			viewer.Dock = DockStyle.Fill;
			// Disabled so the preview only shows the style sheet and takes no input.
			viewer.Enabled = false;

			Panel buttons = new Panel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 36;
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			// Placed from the 520-pixel width (OK at 350, Cancel at 435). The right anchor keeps
			// both buttons at the right edge.
			okButton.Location = new Point(ClientSize.Width - 170, 6);
			okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cancelButton.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.AutoFormatDialog", "Cancel", "Cancel");
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(ClientSize.Width - 85, 6);
			cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			buttons.Controls.Add(okButton);
			buttons.Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;

			// Docking is laid out from the last added control: the button panel takes the full
			// bottom, the list the left side above it, and the viewer fills what is left.
			Controls.Add(viewer);
			Controls.Add(stylesListBox);
			Controls.Add(buttons);
			// Selecting the first style raises SelectedIndexChanged, so the preview starts filled.
			// With no styles OK stays disabled, because StyleSheet would be null.
			if (stylesListBox.Items.Count > 0)
				stylesListBox.SelectedIndex = 0;
			okButton.Enabled = stylesListBox.Items.Count > 0;
		}

		/// <summary>
		/// Gets the chosen style sheet.
		/// </summary>
		public StyleSheet StyleSheet
		{
			get { return stylesListBox.SelectedItem as StyleSheet; }
		}

		private void stylesListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (StyleSheet != null)
				viewer.StyleSheet = StyleSheet;
		}
	}
}
