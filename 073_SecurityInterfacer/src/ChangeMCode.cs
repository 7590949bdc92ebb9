using System;
using System.Drawing;
using System.Windows.Forms;
using JobFile;
using SecurityInterfacer.Properties;

namespace SecurityInterfacer
{
	/// <summary>
	/// Dialog asking for the board's current master code and the new one. The new code may not
	/// be one of the cards' user codes.
	/// </summary>
	public class ChangeMCode : Form
	{
		private CardCollection cards;
		private Label lblOld;
		private Label lblNew;
		private TextBox txtOldMasterCode;
		private TextBox txtNewMasterCode;
		private Button btnOK;
		private Button btnCancel;

		public ChangeMCode(CardCollection cards)
		{
			this.cards = cards;
			this.Font = SystemFonts.MessageBoxFont;
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblOld = new Label();
			this.lblNew = new Label();
			this.txtOldMasterCode = new TextBox();
			this.txtNewMasterCode = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.lblOld.Location = new Point(12, 15);
			this.lblOld.Size = new Size(160, 20);
			this.lblOld.Text = "Current Master Code:";
			this.txtOldMasterCode.Location = new Point(180, 12);
			this.txtOldMasterCode.MaxLength = 6;
			this.txtOldMasterCode.Size = new Size(100, 20);
			this.txtOldMasterCode.Name = "txtOldMasterCode";
			this.lblNew.Location = new Point(12, 45);
			this.lblNew.Size = new Size(160, 20);
			this.lblNew.Text = "New Master Code:";
			this.txtNewMasterCode.Location = new Point(180, 42);
			this.txtNewMasterCode.MaxLength = 6;
			this.txtNewMasterCode.Size = new Size(100, 20);
			this.txtNewMasterCode.Name = "txtNewMasterCode";
			this.btnOK.Location = new Point(124, 80);
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(205, 80);
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(294, 115);
			this.Controls.AddRange(new Control[] { this.lblOld, this.txtOldMasterCode, this.lblNew, this.txtNewMasterCode, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Change Master Code";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Gets the master code the board holds now.
		/// </summary>
		public string OldMasterCode
		{
			get { return this.txtOldMasterCode.Text; }
		}

		/// <summary>
		/// Gets the master code to write to the board.
		/// </summary>
		public string NewMasterCode
		{
			get { return this.txtNewMasterCode.Text; }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Empty fields are checked first so they get their own message rather than the
			// not-numeric one.
			if (this.OldMasterCode == string.Empty || this.NewMasterCode == string.Empty)
			{
				MessageBox.Show(Resources.MasterCodeEmpty, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (!Utils.IsStringNumeric(this.OldMasterCode) || !Utils.IsStringNumeric(this.NewMasterCode))
			{
				MessageBox.Show(string.Format(Resources.ValueNotNumeric, "Master Code"), Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// Without a card collection only the empty and numeric checks apply.
			if (this.cards != null)
			{
				foreach (Card card in this.cards)
				{
					// Plain string equality, so "0123" and "123" count as different codes.
					if (card.UserCode == this.NewMasterCode)
					{
						MessageBox.Show(Resources.InvalidMasterCode, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
				}
			}
			// OK is set only after every check passes. A failed check returns and leaves the
			// dialog open with its text kept.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
