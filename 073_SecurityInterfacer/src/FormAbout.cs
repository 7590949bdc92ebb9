using System;
using System.Drawing;
using System.Windows.Forms;

namespace SecurityInterfacer
{
	/// <summary>
	/// Shows the program's name, version and maker.
	/// </summary>
	public class FormAbout : Form
	{
		private Label lblProduct;
		private Button btnOK;

		public FormAbout()
		{
			this.Font = SystemFonts.MessageBoxFont;
			this.lblProduct = new Label();
			this.btnOK = new Button();
			this.lblProduct.Location = new Point(12, 12);
			this.lblProduct.Size = new Size(260, 60);
			// Name, version and company come from the assembly's attributes, so this text follows
			// them without a change here.
			this.lblProduct.Text = Application.ProductName + Environment.NewLine
				+ "Version " + Application.ProductVersion + Environment.NewLine
				+ Application.CompanyName;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(197, 80);
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.AcceptButton = this.btnOK;
			// The one button is both accept and cancel, so Enter and Escape both reach
			// btnOK_Click.
			this.CancelButton = this.btnOK;
			this.ClientSize = new Size(284, 115);
			this.Controls.AddRange(new Control[] { this.lblProduct, this.btnOK });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			// Centred on the screen, as there may be no parent form to centre on.
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "About " + Application.ProductName;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Shown modeless, so the button closes the form itself.
			this.Close();
		}
	}
}
