using System;
using System.Windows.Forms;

namespace Cyrevik.V8x1C.License
{
	/// <summary>
	/// Поле ввода ключа лицензии.
	/// </summary>
	public class LicenseKeyControl : UserControl
	{
		private TextBox keyTextBox = new TextBox();

		/// <summary>
		/// Изменение ключа лицензии.
		/// </summary>
		public event EventHandler LicenseKeyChanged;

		public LicenseKeyControl()
		{
			keyTextBox.Multiline = true;
			keyTextBox.ScrollBars = ScrollBars.Vertical;
			keyTextBox.Dock = DockStyle.Fill;
			keyTextBox.TextChanged += new EventHandler(keyTextBox_TextChanged);
			Controls.Add(keyTextBox);
		}

		/// <summary>
		/// Введенный ключ лицензии без пробелов по краям.
		/// </summary>
		public string LicenseKey
		{
			get { return keyTextBox.Text.Trim(); }
			set { keyTextBox.Text = value; }
		}

		private void keyTextBox_TextChanged(object sender, EventArgs e)
		{
			if (LicenseKeyChanged != null)
				LicenseKeyChanged(this, EventArgs.Empty);
		}
	}
}
