using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cyrevik.V8x1C.Install
{
	/// <summary>
	/// Диалог установки: заголовок, элемент управления и кнопки OK и Cancel.
	/// </summary>
	public class InstallForm : Form
	{
		private Label captionLabel = new Label();
		private Panel controlPanel = new Panel();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public InstallForm()
		{
			ClientSize = new Size(420, 160);
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = false;
			MinimizeBox = false;

			captionLabel.Dock = DockStyle.Top;
			captionLabel.Height = 28;
			captionLabel.Padding = new Padding(8, 8, 8, 0);
			controlPanel.Dock = DockStyle.Fill;
			controlPanel.Padding = new Padding(8);

			Panel buttons = new Panel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 36;
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			okButton.Location = new Point(ClientSize.Width - 170, 6);
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cancelButton.Location = new Point(ClientSize.Width - 85, 6);
			buttons.Controls.Add(okButton);
			buttons.Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;

			Controls.Add(controlPanel);
			Controls.Add(captionLabel);
			Controls.Add(buttons);
		}

		/// <summary>
		/// Текст над элементом управления.
		/// </summary>
		public string CaptionText
		{
			get { return captionLabel.Text; }
			set { captionLabel.Text = value; }
		}

		/// <summary>
		/// Текст кнопки отмены.
		/// </summary>
		public string CancelButtonText
		{
			get { return cancelButton.Text; }
			set { cancelButton.Text = value; }
		}

		/// <summary>
		/// Доступность кнопки OK.
		/// </summary>
		public bool OkButtonEnabled
		{
			get { return okButton.Enabled; }
			set { okButton.Enabled = value; }
		}

		/// <summary>
		/// Помещает элемент управления в диалог.
		/// </summary>
		public void SetControl(Control control)
		{
			controlPanel.Controls.Clear();
			control.Dock = DockStyle.Fill;
			controlPanel.Controls.Add(control);
		}
	}
}
