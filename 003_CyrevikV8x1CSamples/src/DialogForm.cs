namespace Cyrevik.V8x1C.Samples {
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	///   Диалог с кнопками OK и Cancel, содержащий элемент управления.
	/// </summary>
	public class DialogForm : Form {
		private readonly Panel buttonsPanel = new Panel();
		private Control childControl;

		/// <summary>Конструктор.</summary>
		public DialogForm() {
			StartPosition = FormStartPosition.CenterScreen;
			MinimizeBox = false;
			ShowInTaskbar = false;

			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			Button cancelButton = new Button();
			cancelButton.Text = "Отмена";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;

			buttonsPanel.Dock = DockStyle.Bottom;
			buttonsPanel.Height = 40;
			okButton.Location = new Point(buttonsPanel.Width - 170, 8);
			cancelButton.Location = new Point(buttonsPanel.Width - 85, 8);
			buttonsPanel.Controls.Add(okButton);
			buttonsPanel.Controls.Add(cancelButton);
			Controls.Add(buttonsPanel);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		///   Элемент управления диалога; окно получает его размер и место для кнопок.
		/// </summary>
		public Control ChildControl {
			get { return childControl; }
			set {
				if (childControl != null) {
					Controls.Remove(childControl);
				}
				childControl = value;
				if (value != null) {
					ClientSize = new Size(value.Width, value.Height + buttonsPanel.Height);
					value.Dock = DockStyle.Fill;
					Controls.Add(value);
					value.BringToFront();
				}
			}
		}
	}
}
