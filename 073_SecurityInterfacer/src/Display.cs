using System;
using System.Drawing;
using System.Windows.Forms;

namespace SecurityInterfacer
{
	/// <summary>
	/// Simulates the handheld device: sends keys to a board, clears its entry and shows the
	/// message on its display.
	/// </summary>
	public class Display : Form
	{
		private SecurityCommunicator communicator;
		private Label lblAddress;
		private NumericUpDown nudAddress;
		private Label lblMessage;
		private TextBox txtKeys;
		private Button btnSend;
		private Button btnClear;
		private Button btnRefresh;
		private Button btnClose;

		public Display(SecurityCommunicator communicator)
		{
			this.communicator = communicator;
			this.Font = SystemFonts.MessageBoxFont;
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblAddress = new Label();
			this.nudAddress = new NumericUpDown();
			this.lblMessage = new Label();
			this.txtKeys = new TextBox();
			this.btnSend = new Button();
			this.btnClear = new Button();
			this.btnRefresh = new Button();
			this.btnClose = new Button();
			this.SuspendLayout();
			this.lblAddress.Location = new Point(12, 14);
			this.lblAddress.Size = new Size(60, 20);
			this.lblAddress.Text = "Address:";
			this.nudAddress.Location = new Point(80, 12);
			this.nudAddress.Minimum = 1;
			this.nudAddress.Maximum = 16;
			this.nudAddress.Size = new Size(50, 20);
			this.lblMessage.BackColor = Color.Black;
			this.lblMessage.Font = new Font(FontFamily.GenericMonospace, 12F);
			this.lblMessage.ForeColor = Color.LightGreen;
			this.lblMessage.Location = new Point(12, 42);
			this.lblMessage.Size = new Size(250, 28);
			this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
			this.txtKeys.Location = new Point(12, 80);
			this.txtKeys.MaxLength = 16;
			this.txtKeys.Size = new Size(169, 20);
			this.btnSend.Location = new Point(187, 78);
			this.btnSend.Size = new Size(75, 23);
			this.btnSend.Text = "Send";
			this.btnSend.Click += new EventHandler(this.btnSend_Click);
			this.btnClear.Location = new Point(12, 112);
			this.btnClear.Size = new Size(75, 23);
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new EventHandler(this.btnClear_Click);
			this.btnRefresh.Location = new Point(93, 112);
			this.btnRefresh.Size = new Size(75, 23);
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Location = new Point(187, 112);
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.Text = "Close";
			this.AcceptButton = this.btnSend;
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(274, 147);
			this.Controls.AddRange(new Control[] { this.lblAddress, this.nudAddress, this.lblMessage, this.txtKeys, this.btnSend, this.btnClear, this.btnRefresh, this.btnClose });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Simulate Handheld Device";
			this.Load += new EventHandler(this.Display_Load);
			this.FormClosed += new FormClosedEventHandler(this.Display_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private byte Address
		{
			// The spin box shows 1 to 16 and the board is addressed from 0, so 1 sends address 0
			// and 16 sends 15.
			get { return (byte)(this.nudAddress.Value - 1); }
		}

		private void Display_Load(object sender, EventArgs e)
		{
			// The single commands need the port opened for them.
			try
			{
				this.communicator.Connect(null);
			}
			catch (Exception ex)
			{
				// A failed connect only shows its message, and the form stays open. Later commands
				// report their own errors through Run.
				this.lblMessage.Text = ex.Message;
			}
		}

		private void Display_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs on every close, also when Connect failed in Load.
			this.communicator.Disconnect(null);
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			this.Run(delegate { this.communicator.SendSetPacket(this.txtKeys.Text, this.Address); });
			// The key box is cleared even when the send failed, because Run catches the error.
			this.txtKeys.Text = string.Empty;
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			this.Run(delegate { this.communicator.SendClearPacket(this.Address); });
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			this.Run(null);
		}

		/// <summary>
		/// Sends a command, then shows the board's current message.
		/// </summary>
		private void Run(MethodInvoker command)
		{
			try
			{
				// Refresh passes null and only reads the message back.
				if (command != null)
					command();
				string message = this.communicator.GetCurrentMessage(this.Address);
				// A null answer shows as "(no answer)" instead of blanking the display.
				this.lblMessage.Text = (message == null) ? "(no answer)" : message;
			}
			catch (Exception ex)
			{
				this.lblMessage.Text = ex.Message;
			}
		}
	}
}
