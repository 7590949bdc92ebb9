namespace GarteTo.Framework.Text.Design
{
	partial class FormatEditorForm
	{
		private FormatEditorControl formatEditorControl1;
		private System.Windows.Forms.Button okbutton;
		private System.Windows.Forms.Button cancelButton;
		private GarteTo.Framework.Localization.LocalizationProvider lp;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			GarteTo.Framework.Text.TextFormat textFormat1 = new GarteTo.Framework.Text.TextFormat();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatEditorForm));
			this.formatEditorControl1 = new FormatEditorControl();
			this.okbutton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// formatEditorControl1
			// 
			this.formatEditorControl1.AutoSize = true;
			this.formatEditorControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.SetColumnSpan(this.formatEditorControl1, 2);
			this.formatEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.formatEditorControl1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.formatEditorControl1.Location = new System.Drawing.Point(3, 5);
			this.formatEditorControl1.MinimumSize = new System.Drawing.Size(400, 300);
			this.formatEditorControl1.Name = "formatEditorControl1";
			this.formatEditorControl1.Size = new System.Drawing.Size(643, 310);
			this.formatEditorControl1.TabIndex = 0;
			textFormat1.UseCultureSettings = true;
			textFormat1.UseGroupSeparator = true;
			this.formatEditorControl1.TextFormat = textFormat1;
			// 
			// okbutton
			// 
			this.okbutton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.okbutton.AutoSize = true;
			this.okbutton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.okbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okbutton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lp.SetLocalization(this.okbutton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
				new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "OK", "Text", "OK")}));
			this.okbutton.Location = new System.Drawing.Point(490, 324);
			this.okbutton.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.okbutton.MinimumSize = new System.Drawing.Size(75, 22);
			this.okbutton.Name = "okbutton";
			this.okbutton.Padding = new System.Windows.Forms.Padding(1);
			this.okbutton.Size = new System.Drawing.Size(75, 24);
			this.okbutton.TabIndex = 1;
			this.okbutton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cancelButton.AutoSize = true;
			this.cancelButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lp.SetLocalization(this.cancelButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
				new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Cancel", "Text", "Cancel")}));
			this.cancelButton.Location = new System.Drawing.Point(571, 324);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.cancelButton.MinimumSize = new System.Drawing.Size(75, 22);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Padding = new System.Windows.Forms.Padding(1);
			this.cancelButton.Size = new System.Drawing.Size(75, 24);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			// 
			// lp
			// 
			this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.formatEditorControl1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.okbutton, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.cancelButton, 1, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(649, 354);
			this.tableLayoutPanel1.TabIndex = 3;
			// 
			// FormatEditorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(649, 354);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
				new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorForm", "FormCaption", "Text", "Format Editor")}));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(450, 388);
			this.Name = "FormatEditorForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Format";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormatEditorForm_KeyDown);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
