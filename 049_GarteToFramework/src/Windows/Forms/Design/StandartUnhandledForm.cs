/*
 * Shows a fixed dialog for an unhandled exception, with a hidden details box and a hidden bug
 * report box, and records which of three buttons closed it. The constructor builds the controls,
 * applies localized texts, then fills both boxes. For a domain bug it disables Restart and Ignore.
 * Callers show the form through IFormBase, then read Result and BugReport after it closes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Windows.Forms.Design
{
	/// <summary>
	/// StandartUnhandledForm class represents form for unhandled exceptions in framework.
	/// </summary>
	public class StandartUnhandledForm : Form, IUnhandledForm, IFormBase
	{
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private TextBox detailTextBox;
		private LinkLabel detailLinkLabel;
		private Label bugMessageLabel;
		private CheckBox sendSupportCheckBox;
		private LinkLabel bugReportLinkLabel;
		private TextBox bugReportTextBox;
		private Button restartButton;
		private Button ignoreButton;
		private Button stopButton;
		private PictureBox pictureBox1;
		private Label headeLable;
		private Label aboutLabel;

		/// <summary>
		/// Defaults to Abort, so closing the window without pressing a button reports the same
		/// result as Stop.
		/// </summary>
		private DialogResult result = DialogResult.Abort;

		/// <summary>
		/// Creates new instance of StandartUnhandledForm class.
		/// </summary>
		/// <param name="detail">Detail infomation message.</param>
		/// <param name="email">Feedback mail for report.</param>
		/// <param name="bugMessage">Wrong module name.</param>
		/// <param name="isDomainBug">Is bug in domain.</param>
		public StandartUnhandledForm(string detail, string email, string bugMessage, bool isDomainBug)
		{
			InitializeComponent();
			// Must run after InitializeComponent, because it writes into the labels and buttons
			// that method creates.
			Localization(bugMessage);
			detailTextBox.Text = detail;
			bugReportTextBox.Text = email;
			// For a domain bug only Stop stays enabled, so Result can only end as Abort.
			if (isDomainBug)
			{
				restartButton.Enabled = false;
				ignoreButton.Enabled = false;
			}
		}

		/// <summary>
		/// Gets result for show to user. 
		/// Value Abort         -   stop
		/// Value Retry         -   restart
		/// Value Ignore        -   ignore
		/// </summary>
		public DialogResult Result
		{
			get
			{
				return this.result;
			}
		}

		/// <summary>
		/// Get text for bug report if need to send.
		/// </summary>
		public string BugReport
		{
			get
			{
				// The check box starts checked, so the report text is returned unless the user
				// unticks it. Otherwise the result is an empty string.
				if (sendSupportCheckBox.Checked)
				{
					 return bugReportTextBox.Text;
				}
				return string.Empty;
			}
		}

        private void Localization(string bugMessage)
{
			// Each GetString call passes a resource section name, a key and an English default
			// text.
			this.headeLable.Text = Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "HeadeLable", "The application has encountered a problem.\r\nWe are sorry for the inconvenience.");
			StringBuilder sb = new StringBuilder();
			// The localized format fills its {0} placeholder with bugMessage. A translation that
			// uses a higher placeholder such as {1} makes AppendFormat throw FormatException.
			sb.AppendFormat(Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "BugMessageLabel", "Unhandled Exception {0} in Northwind Components module"), bugMessage);
			this.bugMessageLabel.Text = sb.ToString();
			this.detailLinkLabel.Text = Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "DetailLinkLabel", "Show details");
			this.aboutLabel.Text = Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "AboutLabel", "Please tell us about this problem");
			this.sendSupportCheckBox.Text = Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "SendSupportSign", "Send Error Report");
			this.bugReportLinkLabel.Text = Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "BugReportLinkLabel", "What does this report contains?");
			this.ignoreButton.Text = Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "IgnoreButton", "Ignore");
			this.stopButton.Text = Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "StopButton", "Stop");
			this.restartButton.Text = Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "RestartButton", "Restart");
			// The window caption is looked up in a different resource section from the other
			// texts.
			this.Text = Language.CurrentLanguage.GetString("Instrumentation.SamplesCenter", "ReportSharpShooter", "SharpShooter Reports");
		}

		private void detailLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The details box starts hidden, so the first click shows it and the next click hides
			// it again.
			detailTextBox.Visible = !detailTextBox.Visible;
		}

		private void bugReportLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			bugReportTextBox.Visible = !bugReportTextBox.Visible;
		}

		private void restartButton_Click(object sender, EventArgs e)
		{
			// Each button stores its result before calling Close, so Result is already set when
			// the dialog returns.
			this.result = DialogResult.Retry;
			this.Close();
		}

		private void ignoreButton_Click(object sender, EventArgs e)
		{
			this.result = DialogResult.Ignore;
			this.Close();
		}

		private void stopButton_Click(object sender, EventArgs e)
		{
			this.result = DialogResult.Abort;
			this.Close();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.detailTextBox = new System.Windows.Forms.TextBox();
			this.bugMessageLabel = new System.Windows.Forms.Label();
			this.sendSupportCheckBox = new System.Windows.Forms.CheckBox();
			this.bugReportLinkLabel = new System.Windows.Forms.LinkLabel();
			this.bugReportTextBox = new System.Windows.Forms.TextBox();
			this.restartButton = new System.Windows.Forms.Button();
			this.detailLinkLabel = new System.Windows.Forms.LinkLabel();
			this.stopButton = new System.Windows.Forms.Button();
			this.ignoreButton = new System.Windows.Forms.Button();
			this.aboutLabel = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.headeLable = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 143F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 142F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 143F));
			this.tableLayoutPanel1.Controls.Add(this.detailTextBox, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.bugMessageLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.sendSupportCheckBox, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.bugReportLinkLabel, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.bugReportTextBox, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.restartButton, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.detailLinkLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.stopButton, 2, 7);
			this.tableLayoutPanel1.Controls.Add(this.ignoreButton, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this.aboutLabel, 0, 3);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(-1, 68);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 8;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(428, 364);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// detailTextBox
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.detailTextBox, 3);
			this.detailTextBox.Location = new System.Drawing.Point(3, 38);
			this.detailTextBox.Multiline = true;
			this.detailTextBox.Name = "detailTextBox";
			this.detailTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.detailTextBox.Size = new System.Drawing.Size(423, 105);
			this.detailTextBox.TabIndex = 1;
			this.detailTextBox.Visible = false;
			// 
			// bugMessageLabel
			// 
			this.bugMessageLabel.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.bugMessageLabel, 3);
			this.bugMessageLabel.Location = new System.Drawing.Point(3, 0);
			this.bugMessageLabel.Name = "bugMessageLabel";
			this.bugMessageLabel.Size = new System.Drawing.Size(35, 13);
			this.bugMessageLabel.TabIndex = 3;
			this.bugMessageLabel.Text = "label1";
			// 
			// sendSupportCheckBox
			// 
			this.sendSupportCheckBox.AutoSize = true;
			this.sendSupportCheckBox.Checked = true;
			this.sendSupportCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tableLayoutPanel1.SetColumnSpan(this.sendSupportCheckBox, 3);
			this.sendSupportCheckBox.Location = new System.Drawing.Point(7, 175);
			this.sendSupportCheckBox.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
			this.sendSupportCheckBox.Name = "sendSupportCheckBox";
			this.sendSupportCheckBox.Size = new System.Drawing.Size(111, 17);
			this.sendSupportCheckBox.TabIndex = 4;
			this.sendSupportCheckBox.Text = "Send Error Report";
			this.sendSupportCheckBox.UseVisualStyleBackColor = true;
			// 
			// bugReportLinkLabel
			// 
			this.bugReportLinkLabel.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.bugReportLinkLabel, 3);
			this.bugReportLinkLabel.Location = new System.Drawing.Point(3, 200);
			this.bugReportLinkLabel.Name = "bugReportLinkLabel";
			this.bugReportLinkLabel.Size = new System.Drawing.Size(155, 13);
			this.bugReportLinkLabel.TabIndex = 5;
			this.bugReportLinkLabel.TabStop = true;
			this.bugReportLinkLabel.Text = "What dose this report containt?";
			this.bugReportLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.bugReportLinkLabel_LinkClicked);
			// 
			// bugReportTextBox
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.bugReportTextBox, 3);
			this.bugReportTextBox.Location = new System.Drawing.Point(3, 239);
			this.bugReportTextBox.Multiline = true;
			this.bugReportTextBox.Name = "bugReportTextBox";
			this.bugReportTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.bugReportTextBox.Size = new System.Drawing.Size(423, 92);
			this.bugReportTextBox.TabIndex = 6;
			this.bugReportTextBox.Visible = false;
			// 
			// restartButton
			// 
			this.restartButton.AutoSize = true;
			this.restartButton.Location = new System.Drawing.Point(3, 337);
			this.restartButton.Name = "restartButton";
			this.restartButton.Size = new System.Drawing.Size(137, 25);
			this.restartButton.TabIndex = 7;
			this.restartButton.Text = "Restart";
			this.restartButton.UseVisualStyleBackColor = true;
			this.restartButton.Click += new System.EventHandler(this.restartButton_Click);
			// 
			// detailLinkLabel
			// 
			this.detailLinkLabel.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.detailLinkLabel, 3);
			this.detailLinkLabel.Location = new System.Drawing.Point(3, 13);
			this.detailLinkLabel.Name = "detailLinkLabel";
			this.detailLinkLabel.Size = new System.Drawing.Size(67, 13);
			this.detailLinkLabel.TabIndex = 2;
			this.detailLinkLabel.TabStop = true;
			this.detailLinkLabel.Text = "Show details";
			this.detailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.detailLinkLabel_LinkClicked);
			// 
			// stopButton
			// 
			this.stopButton.AutoSize = true;
			this.stopButton.Location = new System.Drawing.Point(296, 337);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new System.Drawing.Size(124, 25);
			this.stopButton.TabIndex = 9;
			this.stopButton.Text = "Stop";
			this.stopButton.UseVisualStyleBackColor = true;
			this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
			// 
			// ignoreButton
			// 
			this.ignoreButton.AutoSize = true;
			this.ignoreButton.Location = new System.Drawing.Point(151, 337);
			this.ignoreButton.Name = "ignoreButton";
			this.ignoreButton.Size = new System.Drawing.Size(133, 25);
			this.ignoreButton.TabIndex = 8;
			this.ignoreButton.Text = "Ignore";
			this.ignoreButton.UseVisualStyleBackColor = true;
			this.ignoreButton.Click += new System.EventHandler(this.ignoreButton_Click);
			// 
			// aboutLabel
			// 
			this.aboutLabel.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.aboutLabel, 3);
			this.aboutLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aboutLabel.Location = new System.Drawing.Point(3, 151);
			this.aboutLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.aboutLabel.Name = "aboutLabel";
			this.aboutLabel.Size = new System.Drawing.Size(191, 13);
			this.aboutLabel.TabIndex = 10;
			this.aboutLabel.Text = "Please tell us about this problem";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.HighlightText;
			this.pictureBox1.Location = new System.Drawing.Point(-1, -2);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(429, 67);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// headeLable
			// 
			this.headeLable.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.headeLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.headeLable.Location = new System.Drawing.Point(9, 8);
			this.headeLable.Name = "headeLable";
			this.headeLable.Size = new System.Drawing.Size(341, 43);
			this.headeLable.TabIndex = 2;
			this.headeLable.Text = "The application has encountered a problem.\r\nWe are sorry for the inconvenience.";
			// 
			// StandartUnhandledForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(426, 434);
			this.Controls.Add(this.headeLable);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "StandartUnhandledForm";
			this.Text = "Sharp Shooter Reports";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// These explicit IFormBase members forward to the Form base methods, so callers holding
		/// the interface get the standard modal and modeless behavior.
		/// </summary>
		DialogResult IFormBase.ShowDialog()
		{
			return base.ShowDialog();
		}

		DialogResult IFormBase.ShowDialog(System.Windows.Forms.IWin32Window owner)
		{
			return base.ShowDialog(owner);
		}

		void IFormBase.Show()
		{
			base.Show();
		}

		void IFormBase.Show(System.Windows.Forms.IWin32Window owner)
		{
			base.Show(owner);
		}

		void IFormBase.Close()
		{
			base.Close();
		}   
	}
}
