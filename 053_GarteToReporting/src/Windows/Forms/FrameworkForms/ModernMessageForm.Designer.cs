using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Windows.Forms.FrameworkForms
{
	partial class ModernMessageForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.selectionCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.messageLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.okButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.selectionCheckBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.messageLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.okButton, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.tableLayoutPanel1, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.36842F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22.55639F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30.07519F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(283, 134);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// selectionCheckBox
			// 
			this.selectionCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.selectionCheckBox.AutoSize = false;
			this.lp.SetLocalization(this.selectionCheckBox, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
			this.selectionCheckBox.Location = new System.Drawing.Point(3, 66);
			this.selectionCheckBox.Name = "selectionCheckBox";
			this.selectionCheckBox.Size = new System.Drawing.Size(275, 24);
			this.selectionCheckBox.TabIndex = 1;
			this.selectionCheckBox.Values.Text = "Don't show this message again";
			this.lp.SetLocalization(this.selectionCheckBox, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
				new LocalizationBind("Fraemwork.Windows.Forms.MessageForm", "DonNotShowAgain", "Text", "Don't show this message again")}));
			// 
			// messageLabel
			// 
			this.messageLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lp.SetLocalization(this.messageLabel, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
			this.messageLabel.Location = new System.Drawing.Point(3, 21);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(58, 20);
			this.messageLabel.TabIndex = 2;
			this.messageLabel.Values.Text = "message";
			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.okButton.AutoSize = true;
			this.okButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.lp.SetLocalization(this.okButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
				new LocalizationBind("Common.Dialogs", "OK", "Text", "OK")}));
			this.okButton.Location = new System.Drawing.Point(104, 101);
			this.okButton.MinimumSize = new System.Drawing.Size(75, 22);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 24);
			this.okButton.TabIndex = 0;
			this.okButton.Values.Text = "OK";
			// 
			// lp
			// 
			this.lp.SetLocalization(this.lp, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
			// 
			// ModernMessageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(283, 134);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.lp.SetLocalization(this, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModernMessageForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MessageForm";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox selectionCheckBox;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel messageLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton okButton;
		private GarteTo.Framework.Localization.LocalizationProvider lp;
	}
}
