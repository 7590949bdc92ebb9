using System;
using System.Drawing;
using System.Windows.Forms;
using SecurityInterfacer.Properties;

namespace SecurityInterfacer
{
	/// <summary>
	/// Dialog editing a board's settings: relay and process timeouts, display brightness, shift
	/// mode and the relays left free in normal mode (A) and timer mode (B). The second board's
	/// relays are numbered 17 to 32.
	/// </summary>
	public class AdvancedSettings : Form
	{
		private int firstRelay;
		private Label lblRelayTimeout;
		private Label lblProcessTimeout;
		private Label lblVFBrightness;
		private Label lblRelayAFree;
		private Label lblRelayBFree;
		private NumericUpDown nudRelayTimeout;
		private NumericUpDown nudProcessTimeout;
		private NumericUpDown nudVFBrightness;
		private CheckBox chkShiftMode;
		private TextBox txtRelayAFree;
		private TextBox txtRelayBFree;
		private Button btnOK;
		private Button btnCancel;

		public AdvancedSettings(JobFile.JobFile job, ElevatorFile elevator, bool isUpper, bool haveRead)
		{
			this.Font = SystemFonts.MessageBoxFont;
			this.InitializeComponent();

			// This board's relays are 1 to 16, or 17 to 32 on the second board.
			this.firstRelay = isUpper ? 17 : 1;
			this.Text = (isUpper ? "Second Board" : "Board") + " Settings";
			// NumericUpDown.Value throws above its Maximum of 255, so larger stored values are
			// capped.
			this.nudRelayTimeout.Value = Math.Min(job.RelayTimeout, 255);
			this.nudProcessTimeout.Value = Math.Min(job.ProcessTimeout, 255);
			this.nudVFBrightness.Value = Math.Min(job.VFBrightness, 255);
			this.chkShiftMode.Checked = job.ShiftMode;
			this.txtRelayAFree.Text = isUpper ? job.NormalFreeUpper : job.NormalFree;
			this.txtRelayBFree.Text = isUpper ? job.TimerFreeUpper : job.TimerFree;
			string relays = string.Format("Relays {0}-{1}", this.firstRelay, this.firstRelay + 15);
			this.lblRelayAFree.Text = "Free in normal mode (" + relays + "):";
			this.lblRelayBFree.Text = "Free in timer mode (" + relays + "):";

			// Every relay of the board is written as secure; a board read with other secure
			// relays is pointed out.
			if (haveRead)
			{
				// The whole board's range as written in the job, such as "17-32".
				string all = this.firstRelay + "-" + (this.firstRelay + 15);
				string normalSecure = isUpper ? job.NormalSecureUpper : job.NormalSecure;
				string timerSecure = isUpper ? job.TimerSecureUpper : job.TimerSecure;
				if (normalSecure != all || timerSecure != all)
					MessageBox.Show(Resources.NonStandardMask, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void InitializeComponent()
		{
			this.lblRelayTimeout = new Label();
			this.lblProcessTimeout = new Label();
			this.lblVFBrightness = new Label();
			this.lblRelayAFree = new Label();
			this.lblRelayBFree = new Label();
			this.nudRelayTimeout = new NumericUpDown();
			this.nudProcessTimeout = new NumericUpDown();
			this.nudVFBrightness = new NumericUpDown();
			this.chkShiftMode = new CheckBox();
			this.txtRelayAFree = new TextBox();
			this.txtRelayBFree = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.lblRelayTimeout.Location = new Point(12, 14);
			this.lblRelayTimeout.Size = new Size(230, 20);
			this.lblRelayTimeout.Text = "Relay Timeout (seconds):";
			this.nudRelayTimeout.Location = new Point(252, 12);
			this.nudRelayTimeout.Maximum = 255;
			this.nudRelayTimeout.Size = new Size(60, 20);
			this.lblProcessTimeout.Location = new Point(12, 42);
			this.lblProcessTimeout.Size = new Size(230, 20);
			this.lblProcessTimeout.Text = "Process Timeout (seconds):";
			this.nudProcessTimeout.Location = new Point(252, 40);
			this.nudProcessTimeout.Maximum = 255;
			this.nudProcessTimeout.Size = new Size(60, 20);
			this.lblVFBrightness.Location = new Point(12, 70);
			this.lblVFBrightness.Size = new Size(230, 20);
			this.lblVFBrightness.Text = "Display Brightness:";
			this.nudVFBrightness.Location = new Point(252, 68);
			this.nudVFBrightness.Maximum = 255;
			this.nudVFBrightness.Size = new Size(60, 20);
			this.chkShiftMode.Location = new Point(12, 96);
			this.chkShiftMode.Size = new Size(300, 20);
			this.chkShiftMode.Text = "Shift Mode (switch between normal and timer)";
			this.lblRelayAFree.Location = new Point(12, 126);
			this.lblRelayAFree.Size = new Size(300, 18);
			this.txtRelayAFree.Location = new Point(12, 145);
			this.txtRelayAFree.Size = new Size(300, 20);
			this.lblRelayBFree.Location = new Point(12, 174);
			this.lblRelayBFree.Size = new Size(300, 18);
			this.txtRelayBFree.Location = new Point(12, 193);
			this.txtRelayBFree.Size = new Size(300, 20);
			this.btnOK.Location = new Point(156, 228);
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(237, 228);
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(324, 263);
			this.Controls.AddRange(new Control[] { this.lblRelayTimeout, this.nudRelayTimeout, this.lblProcessTimeout, this.nudProcessTimeout, this.lblVFBrightness, this.nudVFBrightness, this.chkShiftMode, this.lblRelayAFree, this.txtRelayAFree, this.lblRelayBFree, this.txtRelayBFree, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public int RelayTimeout
		{
			get { return (int)this.nudRelayTimeout.Value; }
		}

		public int ProcessTimeout
		{
			get { return (int)this.nudProcessTimeout.Value; }
		}

		public int VFBrightness
		{
			get { return (int)this.nudVFBrightness.Value; }
		}

		public bool ShiftMode
		{
			get { return this.chkShiftMode.Checked; }
		}

		/// <summary>
		/// Gets the relays free in normal mode, such as "1-4,9".
		/// </summary>
		public string RelayAFree
		{
			// Spaces are removed, so "1 - 4, 9" reads as "1-4,9".
			get { return this.txtRelayAFree.Text.Replace(" ", string.Empty); }
		}

		/// <summary>
		/// Gets the relays free in timer mode.
		/// </summary>
		public string RelayBFree
		{
			get { return this.txtRelayBFree.Text.Replace(" ", string.Empty); }
		}

		/// <summary>
		/// Accepts only relays of this board.
		/// </summary>
		private bool IsValidRelayList(string relays)
		{
			// An empty list is accepted: no relay is free.
			if (relays == string.Empty)
				return true;
			string[] list = ApplicationData.Parser.Parse(relays);
			// A null from the parser counts as an invalid list.
			if (list == null)
				return false;
			int relay;
			foreach (string r in list)
			{
				// Each entry must be a whole number among this board's 16 relays.
				if (!int.TryParse(r, out relay) || relay < this.firstRelay || relay > this.firstRelay + 15)
					return false;
			}
			return true;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!this.IsValidRelayList(this.RelayAFree) || !this.IsValidRelayList(this.RelayBFree))
			{
				// The example is the board's first four relays plus its last, such as "17-20,32".
				MessageBox.Show(string.Format("The free relays must be numbers from {0} to {1}, such as \"{0}-{2},{1}\".", this.firstRelay, this.firstRelay + 15, this.firstRelay + 3),
					Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// The dialog stays open so the list can be corrected.
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
