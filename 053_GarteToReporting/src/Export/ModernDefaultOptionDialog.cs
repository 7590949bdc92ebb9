/*
 * Shows a dialog that edits an ExportFilter's page range and its open-after-export flag. The
 * constructor copies OpenAfter into the check box, and OnLoad localizes the controls. The
 * FormClosing handler writes the values back only when the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Logging;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Model;

namespace GarteTo.Reporting.Export
{
	internal class ModernDefaultOptionDialog : Form, IDefaultOptionDialog, IFormBase
	{
		ExportFilter filter;

		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private KryptonButton okButton;
		private ModernPageRangeControl pageRangeControl;
		private LocalizationProvider lp;
		private KryptonButton cancelButton;
		private KryptonCheckBox _openAfterCheckBox;

		public ModernDefaultOptionDialog(ExportFilter filter)
		{
			InitializeComponent();

			this.filter = filter;
			_openAfterCheckBox.Text = Language.CurrentLanguage.GetString("Reporting.Export.DefaultOptionDialog", "OpenAfterExport", "Open after export");
			_openAfterCheckBox.Checked = filter.OpenAfter;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			lp.Localize();
		}

		private void DefaultOptionDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancel, or closing the window, leaves the filter untouched. On OK, PagesRange is set
			// first, so if that step throws, OpenAfter is not written.
			if (DialogResult == DialogResult.OK)
				try
				{
					filter.PagesRange = pageRangeControl.PageRange;
					filter.OpenAfter = _openAfterCheckBox.Checked;
				}
				catch (Exception ex)
				{
					Logger.WriteDebug("Exception assigning filter properties " + ex.ToString());
					Exception exc = ExceptionBuilder.InvalidFormat();
					FrameworkFormFactory.Factory.ShowMessage(exc.Message, "SharpShooter Reports", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Cancelling the close keeps the dialog open, so the range can be corrected.
					e.Cancel = true;
				}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			tableLayoutPanel1 = new TableLayoutPanel();
			okButton = new KryptonButton();
			cancelButton = new KryptonButton();
			_openAfterCheckBox = new KryptonCheckBox();
			lp = new LocalizationProvider(components);
			pageRangeControl = new ModernPageRangeControl();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.AutoSize = true;
			tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tableLayoutPanel1.ColumnCount = 2;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.Controls.Add(okButton, 0, 2);
			tableLayoutPanel1.Controls.Add(cancelButton, 1, 2);
			tableLayoutPanel1.Controls.Add(pageRangeControl, 0, 0);
			tableLayoutPanel1.Controls.Add(_openAfterCheckBox, 0, 1);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			lp.SetLocalization(tableLayoutPanel1, new LocalizationBindCollection(lp, new LocalizationBind[] {
				new LocalizationBind("Reporting.Export.DefaultOptionDialog", "DefaultOptionDialog", "Text", "Default options dialog")}));
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 3;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 78.31326F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 21.68675F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.Size = new System.Drawing.Size(264, 200);
			tableLayoutPanel1.TabIndex = 0;
			tableLayoutPanel1.Text = "Default options dialog";
			// 
			// okButton
			// 
			okButton.AutoSize = true;
			okButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			okButton.DialogResult = DialogResult.OK;
			okButton.Dock = DockStyle.Right;
			lp.SetLocalization(okButton, new LocalizationBindCollection(lp, new LocalizationBind[] {
				new LocalizationBind("Common.Dialogs", "OK", "Text", "OK")}));
			okButton.Location = new System.Drawing.Point(105, 169);
			okButton.Margin = new Padding(6, 3, 3, 6);
			okButton.MinimumSize = new System.Drawing.Size(75, 22);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 25);
			okButton.TabIndex = 1;
			okButton.Values.Text = "OK";
			// 
			// cancelButton
			// 
			cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			cancelButton.AutoSize = true;
			cancelButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			cancelButton.DialogResult = DialogResult.Cancel;
			lp.SetLocalization(cancelButton, new LocalizationBindCollection(lp, new LocalizationBind[] {
				new LocalizationBind("Common.Dialogs", "Cancel", "Text", "Cancel")}));
			cancelButton.Location = new System.Drawing.Point(186, 169);
			cancelButton.Margin = new Padding(3, 3, 3, 6);
			cancelButton.MinimumSize = new System.Drawing.Size(75, 22);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 25);
			cancelButton.TabIndex = 1;
			cancelButton.Values.Text = "Cancel";
			// 
			// _openAfterCheckBox
			// 
			tableLayoutPanel1.SetColumnSpan(_openAfterCheckBox, 2);
			lp.SetLocalization(_openAfterCheckBox, new LocalizationBindCollection(lp, new LocalizationBind[0]));
			_openAfterCheckBox.Location = new System.Drawing.Point(3, 133);
			_openAfterCheckBox.Name = "_openAfterCheckBox";
			_openAfterCheckBox.Size = new System.Drawing.Size(121, 20);
			_openAfterCheckBox.TabIndex = 2;
			_openAfterCheckBox.Values.Text = "Open after export";
			// 
			// lp
			// 
			lp.SetLocalization(lp, new LocalizationBindCollection(lp, new LocalizationBind[0]));
			// 
			// pageRangeControl
			// 
			pageRangeControl.AutoSize = true;
			pageRangeControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tableLayoutPanel1.SetColumnSpan(pageRangeControl, 2);
			pageRangeControl.Dock = DockStyle.Fill;
			lp.SetLocalization(pageRangeControl, new LocalizationBindCollection(lp, new LocalizationBind[0]));
			pageRangeControl.Location = new System.Drawing.Point(3, 3);
			pageRangeControl.Name = "pageRangeControl";
			pageRangeControl.Size = new System.Drawing.Size(258, 124);
			pageRangeControl.TabIndex = 0;
			// 
			// ModernDefaultOptionDialog
			// 
			AcceptButton = okButton;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(264, 200);
			Controls.Add(tableLayoutPanel1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			lp.SetLocalization(this, new LocalizationBindCollection(lp, new LocalizationBind[] {
				new LocalizationBind("Reporting.Export.DefaultOptionDialog", "DefaultOptionDialog", "Text", "Default options dialog")}));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ModernDefaultOptionDialog";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Default options dialog";
			FormClosing += new FormClosingEventHandler(DefaultOptionDialog_FormClosing);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
