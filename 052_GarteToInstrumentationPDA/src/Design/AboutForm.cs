using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GarteTo.InstrumentationPDA.Design
{
	/// <summary>
	/// About box that the widgets show once in the designer when this copy is not registered.
	/// </summary>
	internal class AboutForm : Form
	{
		private Label infoLabel;
		private Button okButton;

		/// <summary>
		/// Builds the form with the assembly name and version.
		/// </summary>
		public AboutForm()
		{
			InitializeComponent();

			AssemblyName name = typeof(AboutForm).Assembly.GetName();
			infoLabel.Text = name.Name + " " + name.Version + Environment.NewLine + Environment.NewLine +
				"This copy is not registered.";
		}

		private void InitializeComponent()
		{
			this.infoLabel = new Label();
			this.okButton = new Button();
			this.SuspendLayout();
			// 
			// infoLabel
			// 
			this.infoLabel.Location = new Point(12, 12);
			this.infoLabel.Size = new Size(296, 60);
			this.infoLabel.Name = "infoLabel";
			// 
			// okButton
			// 
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(233, 80);
			this.okButton.Size = new Size(75, 23);
			this.okButton.Name = "okButton";
			this.okButton.Text = "OK";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.okButton;
			this.ClientSize = new Size(320, 115);
			this.Controls.Add(this.infoLabel);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Name = "AboutForm";
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}
