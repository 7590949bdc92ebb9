/*
 * Shows an unhandled-exception dialog built with Krypton controls. The constructor lays out the
 * controls, replaces their texts with current-language strings that fall back to English, and
 * loads the detail and report texts. Each of the three buttons stores a DialogResult in the result
 * field and closes the form; Result reads that field once the dialog ends. BugReport gives the
 * report text only while the send checkbox is ticked. The IFormBase members pass straight through
 * to the matching Form methods.
 */
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Localization;
using System.Drawing;

namespace GarteTo.Reporting.Windows.Forms.FrameworkForms
{
    /// <summary>
    /// Перегрузка формы иключения.
    /// </summary>
    public class ModernUnhandledForm : KryptonForm, IUnhandledForm
    {
        System.ComponentModel.IContainer components;
        TableLayoutPanel tableLayoutPanel1;
        KryptonTextBox detailTextBox;
        KryptonLinkLabel detailLinkLabel;
        KryptonWrapLabel bugMessageLabel;
        KryptonCheckBox sendSupportCheckBox;
        KryptonLinkLabel bugReportLinkLabel;
        KryptonTextBox bugReportTextBox;
        KryptonButton restartButton;
        KryptonButton ignoreButton;
        KryptonButton stopButton;
        PictureBox pictureBox1;
        KryptonLabel headeLable;
        KryptonLabel aboutLabel;
        /// <summary>
        /// Starts as Abort, so closing the window without pressing any button reports Abort through
        /// Result.
        /// </summary>
        private DialogResult result = DialogResult.Abort;


        /// <summary>
        /// Перегрузка формы иключения.
        /// </summary>
        public ModernUnhandledForm(string detail, string email, string bugMessage,
                                       bool isDomainBug)
        {
            // InitializeComponent must run first, because Localization and the assignments below
            // write into controls it creates.
            InitializeComponent();
            // Replaces the designer's English texts with strings from the current language; each
            // lookup passes its own English default.
            Localization(bugMessage);
            detailTextBox.Text = detail;
            bugReportTextBox.Text = email;
            // When isDomainBug is true, only Stop stays enabled, so Result can only end up as
            // Abort.
            if (isDomainBug)
            {
                restartButton.Enabled = false;
                ignoreButton.Enabled = false;
            }

        }
		private void Localization(string bugMessage)
		{
            this.headeLable.Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "HeadeLable", "The application has encountered a problem.\r\nWe are sorry for the inconvenience.");
            System.Text.StringBuilder m = new System.Text.StringBuilder();
            // The lookup returns a format string, and bugMessage fills its {0} slot; a translation
            // without {0} leaves the message out.
            m.AppendFormat(Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "BugMessageLabel", "Unhandled Exception {0} in Contoso module"), bugMessage);
            this.bugMessageLabel.Text = m.ToString();
            this.detailLinkLabel.Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "DetailLinkLabel", "Show details");
            this.aboutLabel.Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "AboutLabel", "Please tell us about this problem");
            this.sendSupportCheckBox.Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "SendSupportSign", "Send Error Report");
            this.bugReportLinkLabel.Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "BugReportLinkLabel", "What does this report contains?");
            this.ignoreButton.Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "IgnoreButton", "Ignore");
            this.stopButton.Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "StopButton", "Stop");
            this.restartButton.Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Framwork.Utils.HandlerException", "RestartButton", "Restart");
            // The window title is read from a different resource section than the other texts.
            this.Text = Language.CurrentLanguage.GetString("Instrumentation.SamplesCenter", "ReportSharpShooter", "SharpShooter Reports");

		}
        #region IUnhandledForm Members

        /// <summary>
        /// Результат
        /// </summary>
        public DialogResult Result
        {
            get
            {
                return result;
            }
        }

        /// <summary>
        /// Отчет об исклюении.
        /// </summary>
        public string BugReport
        {
            get
            {
                // When the box is unticked, this returns an empty string, not null, whatever the
                // text box holds.
                if (!sendSupportCheckBox.Checked)
                    return string.Empty;
                return bugReportTextBox.Text;
            }
        }
        #endregion

        void restartButton_Click(object sender, System.EventArgs e)
        {
            // Each handler sets result before Close, so Result already holds the choice when
            // ShowDialog returns.
            result = DialogResult.Retry;
            Close();
        }

        void ignoreButton_Click(object sender, System.EventArgs e)
        {
            result = DialogResult.Ignore;
            Close();
        }

        void stopButton_Click(object sender, System.EventArgs e)
        {
            result = DialogResult.Abort;
            Close();
        }

        /// <summary>
        /// Only toggles visibility. The box starts hidden, and BugReport reads its text whether or
        /// not it is shown.
        /// </summary>
        void bugReportLinkLabel_LinkClicked_1(object sender, System.EventArgs e)
        {
            bugReportTextBox.Visible = !bugReportTextBox.Visible;
        }

        void detailLinkLabel_LinkClicked_1(object sender, System.EventArgs e)
        {
            // The detail box also starts hidden; this link shows or hides it on each click.
            detailTextBox.Visible = !detailTextBox.Visible;
        }
        #region Disposed And InitializeComponent
        /// <summary>
        /// Overridden.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#region
        /// <summary>
        /// Lays out an 8-row, 3-column table below a 70-pixel header picture. Rows 4 and 5 have a
        /// fixed height of 29 pixels, and the other rows size to their content. The three buttons
        /// share row 7. Both text boxes start hidden, and the send checkbox starts ticked.
        /// </summary>
        void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.detailTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.bugMessageLabel = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.sendSupportCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.bugReportLinkLabel = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.bugReportTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.restartButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.detailLinkLabel = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.stopButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.ignoreButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.aboutLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.headeLable = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 141F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 142F));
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
            this.tableLayoutPanel1.Location = new System.Drawing.Point(-1, 71);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(429, 358);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // detailTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.detailTextBox, 3);
            this.detailTextBox.Location = new System.Drawing.Point(3, 55);
            this.detailTextBox.Multiline = true;
            this.detailTextBox.Name = "detailTextBox";
            this.detailTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.detailTextBox.Size = new System.Drawing.Size(423, 88);
            this.detailTextBox.TabIndex = 1;
            this.detailTextBox.Visible = false;
            // 
            // bugMessageLabel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.bugMessageLabel, 3);
            this.bugMessageLabel.Location = new System.Drawing.Point(3, 3);
            this.bugMessageLabel.Name = "bugMessageLabel";
            this.bugMessageLabel.Size = new System.Drawing.Size(43, 20);
            this.bugMessageLabel.TabIndex = 3;
            this.bugMessageLabel.Text = "label1";
            // 
            // sendSupportCheckBox
            // 
            this.sendSupportCheckBox.Checked = true;
            this.sendSupportCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.sendSupportCheckBox, 3);
            this.sendSupportCheckBox.Location = new System.Drawing.Point(7, 177);
            this.sendSupportCheckBox.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.sendSupportCheckBox.Name = "sendSupportCheckBox";
            this.sendSupportCheckBox.Size = new System.Drawing.Size(121, 20);
            this.sendSupportCheckBox.StateCommon.LongText.Color1 = System.Drawing.Color.Black;
            this.sendSupportCheckBox.TabIndex = 4;
            this.sendSupportCheckBox.Values.Text = "Send Error Report";
            // 
            // bugReportLinkLabel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.bugReportLinkLabel, 3);
            this.bugReportLinkLabel.Location = new System.Drawing.Point(3, 206);
            this.bugReportLinkLabel.Name = "bugReportLinkLabel";
            this.bugReportLinkLabel.Size = new System.Drawing.Size(183, 20);
            this.bugReportLinkLabel.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.bugReportLinkLabel.TabIndex = 5;
            this.bugReportLinkLabel.Values.Text = "What dose this report containt?";
            this.bugReportLinkLabel.LinkClicked += new System.EventHandler(this.bugReportLinkLabel_LinkClicked_1);
            // 
            // bugReportTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.bugReportTextBox, 3);
            this.bugReportTextBox.Location = new System.Drawing.Point(3, 235);
            this.bugReportTextBox.Multiline = true;
            this.bugReportTextBox.Name = "bugReportTextBox";
            this.bugReportTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.bugReportTextBox.Size = new System.Drawing.Size(423, 90);
            this.bugReportTextBox.TabIndex = 6;
            this.bugReportTextBox.Visible = false;
            // 
            // restartButton
            // 
            this.restartButton.Location = new System.Drawing.Point(3, 331);
            this.restartButton.Name = "restartButton";
            this.restartButton.Size = new System.Drawing.Size(134, 24);
            this.restartButton.TabIndex = 7;
            this.restartButton.Values.Text = "Restart";
            this.restartButton.Click += new System.EventHandler(this.restartButton_Click);
            // 
            // detailLinkLabel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.detailLinkLabel, 3);
            this.detailLinkLabel.Location = new System.Drawing.Point(3, 29);
            this.detailLinkLabel.Name = "detailLinkLabel";
            this.detailLinkLabel.Size = new System.Drawing.Size(79, 20);
            this.detailLinkLabel.StateNormal.LongText.Color1 = System.Drawing.Color.Black;
            this.detailLinkLabel.StateNormal.LongText.Color2 = System.Drawing.Color.Black;
            this.detailLinkLabel.TabIndex = 2;
            this.detailLinkLabel.Values.Text = "Show details";
            this.detailLinkLabel.LinkClicked += new System.EventHandler(this.detailLinkLabel_LinkClicked_1);
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(290, 331);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(134, 24);
            this.stopButton.TabIndex = 9;
            this.stopButton.Values.Text = "Stop";
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // ignoreButton
            // 
            this.ignoreButton.Location = new System.Drawing.Point(144, 331);
            this.ignoreButton.Name = "ignoreButton";
            this.ignoreButton.Size = new System.Drawing.Size(139, 24);
            this.ignoreButton.TabIndex = 8;
            this.ignoreButton.Values.Text = "Ignore";
            this.ignoreButton.Click += new System.EventHandler(this.ignoreButton_Click);
            // 
            // aboutLabel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.aboutLabel, 3);
            this.aboutLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aboutLabel.Location = new System.Drawing.Point(3, 151);
            this.aboutLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.aboutLabel.Name = "aboutLabel";
            this.aboutLabel.Size = new System.Drawing.Size(188, 20);
            this.aboutLabel.TabIndex = 10;
            this.aboutLabel.Values.Text = "Please tell us about this problem";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.pictureBox1.Location = new System.Drawing.Point(-1, -2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(429, 70);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // headeLable
            // 
            this.headeLable.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.headeLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headeLable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.headeLable.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicPanel;
            this.headeLable.Location = new System.Drawing.Point(9, 8);
            this.headeLable.Name = "headeLable";
            this.headeLable.Size = new System.Drawing.Size(268, 42);
            this.headeLable.TabIndex = 2;
            this.headeLable.Values.Text = "The application has encountered a problem.\r\nWe are sorry for the inconvenience.";
            // 
            // ModernUnhandledForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(424, 434);
            this.Controls.Add(this.headeLable);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ModernUnhandledForm";
            this.Text = "Sharp Shooter Reports";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #region IFormBase Members

        /// <summary>
        /// These explicit interface members call the Form methods, so a caller holding IFormBase
        /// gets the same modal or modeless display.
        /// </summary>
        DialogResult IFormBase.ShowDialog()
        {
            return this.ShowDialog();
        }

        DialogResult IFormBase.ShowDialog(IWin32Window owner)
        {
            return this.ShowDialog(owner);
        }

        void IFormBase.Show()
        {
            this.Show();
        }

        void IFormBase.Show(IWin32Window owner)
        {
            this.Show(owner);
        }

        void IFormBase.Close()
        {
            this.Close();
        }
        #endregion
    }
}
