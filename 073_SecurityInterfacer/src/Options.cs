using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SecurityInterfacer
{
	/// <summary>
	/// Dialog choosing the job file (.sjdf) linked to the current elevator file.
	/// </summary>
	public class Options : Form
	{
		private Label lblJobFile;
		private TextBox txtJobFile;
		private Button btnBrowse;
		private Button btnOK;
		private Button btnCancel;

		public Options(string jobFile)
		{
			this.Font = SystemFonts.MessageBoxFont;
			this.InitializeComponent();
			// Set after InitializeComponent, because the text box exists only from then on.
			this.txtJobFile.Text = jobFile;
		}

		private void InitializeComponent()
		{
			this.lblJobFile = new Label();
			this.txtJobFile = new TextBox();
			this.btnBrowse = new Button();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.lblJobFile.Location = new Point(12, 15);
			this.lblJobFile.Size = new Size(70, 20);
			this.lblJobFile.Text = "Job File:";
			this.txtJobFile.Location = new Point(85, 12);
			this.txtJobFile.Size = new Size(250, 20);
			this.txtJobFile.Name = "txtJobFile";
			this.btnBrowse.Location = new Point(341, 10);
			this.btnBrowse.Size = new Size(75, 23);
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(260, 50);
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(341, 50);
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(428, 85);
			this.Controls.AddRange(new Control[] { this.lblJobFile, this.txtJobFile, this.btnBrowse, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Options";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Gets the full path of the job file chosen.
		/// </summary>
		public string JobFile
		{
			// The text as typed or picked. Nothing here checks that the file exists.
			get { return this.txtJobFile.Text; }
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Title = "Select Security Job File";
			dialog.Filter = "Security Job Database Files (*.sjdf)|*.sjdf";
			// Starts in the current file's folder only when that file exists. Otherwise the dialog
			// picks its own folder.
			if (File.Exists(this.txtJobFile.Text))
				dialog.InitialDirectory = Path.GetDirectoryName(this.txtJobFile.Text);
			// Cancel keeps the old path.
			if (dialog.ShowDialog() == DialogResult.OK)
				this.txtJobFile.Text = dialog.FileName;
		}
	}
}
