/*
 * Shows a modal dialog of four check boxes that edit a DataCubePrintSettings. Assigning
 * PrintSettings copies the given values into the dialog's own instance and pushes them into the
 * check boxes. When the form closes, the check box states are written back into that instance,
 * which the caller then reads through PrintSettings. Load localizes the captions through the
 * localization provider.
 */
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Localization;

namespace GarteTo.Olap.Windows.Forms
{
	/// <summary>
	/// Represents a print settings dialog.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// The <see cref="GarteTo.Olap.Windows.Forms.PrintSettingsDialog"/>
	/// class represents standard print settings dialog box in
	/// a application. You can use it at absolutely any place
	/// you want to print your data based on the DataCube. This
	/// class just extends <see cref="System.Windows.Forms.Form"/>
	/// type, so you should use <see cref="System.Windows.Forms.Form.ShowDialog()"/>
	/// method to show it up in a modal state. As soon as
	/// it every time gives back the configured printing
	/// settings, you should update them in the DataCube and
	/// commit the print job through a method of a
	/// <see cref="GarteTo.Olap.Windows.Forms.DataCubeView"/>
	/// class.
	/// </para>
	/// </remarks>
	public class PrintSettingsDialog : Form
	{
		private PrintDialog printDialog1;
		/// <summary>
		/// Starts with a default instance, so the getter and UpdatePrintSettings have a target even
		/// if the setter is never called.
		/// </summary>
		private DataCubePrintSettings printSettings = new DataCubePrintSettings();
		private Button okButton;
		private Button cancelButton;
		private LocalizationProvider localizationProvider1;
		private CheckBox titleOnEveryPageCheckBox;
		private CheckBox fieldCaptionsOnEveryPageCheckBox;
		private CheckBox dimensionsOnEveryPageCheckBox;
		private CheckBox isMultiColorCheckBox;
		private TableLayoutPanel tableLayoutPanel1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Initializes a new instance of a 
		/// <see cref="GarteTo.Olap.Windows.Forms.PrintSettingsDialog"/> type.
		/// </summary>
		public PrintSettingsDialog()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Form.Dispose(Boolean)"/> Form.Dispose method.
		/// </summary>
		[ExcludeDocumentationAttribute]
		protected override void Dispose(bool disposing)
		{
			// The components container owns the localization provider created in
			// InitializeComponent.
			if (disposing && components != null)
				components.Dispose();
			
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintSettingsDialog));
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.localizationProvider1 = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
			this.titleOnEveryPageCheckBox = new System.Windows.Forms.CheckBox();
			this.fieldCaptionsOnEveryPageCheckBox = new System.Windows.Forms.CheckBox();
			this.dimensionsOnEveryPageCheckBox = new System.Windows.Forms.CheckBox();
			this.isMultiColorCheckBox = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			this.localizationProvider1.SetLocalization(this.printDialog1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																					   }));
			this.okButton.AutoSize = true;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.localizationProvider1.SetLocalization(this.okButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																					   new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "OK", "Text", "OK")}));
			this.okButton.Location = new System.Drawing.Point(3, 140);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 4;
			this.okButton.Text = "OK";
			this.cancelButton.AutoSize = true;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.localizationProvider1.SetLocalization(this.cancelButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																						   new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Cancel", "Text", "Cancel")}));
			this.cancelButton.Location = new System.Drawing.Point(84, 140);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "Cancel";
			this.localizationProvider1.SetLocalization(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																							   }));
			this.titleOnEveryPageCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.titleOnEveryPageCheckBox.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.titleOnEveryPageCheckBox, 2);
			this.titleOnEveryPageCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.localizationProvider1.SetLocalization(this.titleOnEveryPageCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																									 new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.PrintSettingsDialog", "TitleOnEveryPage", "Text", "Title on every page")}));
			this.titleOnEveryPageCheckBox.Location = new System.Drawing.Point(12, 95);
			this.titleOnEveryPageCheckBox.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
			this.titleOnEveryPageCheckBox.Name = "titleOnEveryPageCheckBox";
			this.titleOnEveryPageCheckBox.Size = new System.Drawing.Size(123, 18);
			this.titleOnEveryPageCheckBox.TabIndex = 3;
			this.titleOnEveryPageCheckBox.Text = "Title on every page";
			this.fieldCaptionsOnEveryPageCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.fieldCaptionsOnEveryPageCheckBox.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.fieldCaptionsOnEveryPageCheckBox, 2);
			this.fieldCaptionsOnEveryPageCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.localizationProvider1.SetLocalization(this.fieldCaptionsOnEveryPageCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																											  new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.PrintSettingsDialog", "FieldCaptionsOnEveryPage", "Text", "Field captions on every page")}));
			this.fieldCaptionsOnEveryPageCheckBox.Location = new System.Drawing.Point(12, 71);
			this.fieldCaptionsOnEveryPageCheckBox.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
			this.fieldCaptionsOnEveryPageCheckBox.Name = "fieldCaptionsOnEveryPageCheckBox";
			this.fieldCaptionsOnEveryPageCheckBox.Size = new System.Drawing.Size(168, 18);
			this.fieldCaptionsOnEveryPageCheckBox.TabIndex = 2;
			this.fieldCaptionsOnEveryPageCheckBox.Text = "Field captions on every page";
			this.dimensionsOnEveryPageCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.dimensionsOnEveryPageCheckBox.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.dimensionsOnEveryPageCheckBox, 2);
			this.dimensionsOnEveryPageCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.localizationProvider1.SetLocalization(this.dimensionsOnEveryPageCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																										   new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.PrintSettingsDialog", "DimensionsOnEveryPage", "Text", "Dimensions on every page")}));
			this.dimensionsOnEveryPageCheckBox.Location = new System.Drawing.Point(12, 47);
			this.dimensionsOnEveryPageCheckBox.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
			this.dimensionsOnEveryPageCheckBox.Name = "dimensionsOnEveryPageCheckBox";
			this.dimensionsOnEveryPageCheckBox.Size = new System.Drawing.Size(157, 18);
			this.dimensionsOnEveryPageCheckBox.TabIndex = 1;
			this.dimensionsOnEveryPageCheckBox.Text = "Dimensions on every page";
			this.isMultiColorCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.isMultiColorCheckBox.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.isMultiColorCheckBox, 2);
			this.isMultiColorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.localizationProvider1.SetLocalization(this.isMultiColorCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																									 new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.PrintSettingsDialog", "IgnoreColos", "Text", "Ignore colors")}));
			this.isMultiColorCheckBox.Location = new System.Drawing.Point(12, 23);
			this.isMultiColorCheckBox.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
			this.isMultiColorCheckBox.Name = "isMultiColorCheckBox";
			this.isMultiColorCheckBox.Size = new System.Drawing.Size(93, 18);
			this.isMultiColorCheckBox.TabIndex = 0;
			this.isMultiColorCheckBox.Text = "Ignore colors";
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.cancelButton, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.okButton, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.titleOnEveryPageCheckBox, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.fieldCaptionsOnEveryPageCheckBox, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.isMultiColorCheckBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.dimensionsOnEveryPageCheckBox, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.localizationProvider1.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																								  }));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 7;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(292, 166);
			this.tableLayoutPanel1.TabIndex = 0;
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(292, 166);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.localizationProvider1.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																									new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.PrintSettingsDialog", "PrintSettings", "Text", "Print settings")}));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "PrintSettingsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Print settings";
			this.Closed += new System.EventHandler(this.PrintSettingsDialog_Closed);
			this.Load += new System.EventHandler(this.PrintSettingsDialog_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Configures the report settings.
		/// </summary>
		public DataCubePrintSettings PrintSettings
		{
			get
			{
				// Returns the dialog's own instance rather than a copy, so after closing it
				// carries the check box states.
				return printSettings;
			}

			set
			{
				if (value == null)
					throw ExceptionBuilder.ArgumentNull("PrintSettings");

				// The values go into a fresh instance, so the caller's object is not changed when
				// the dialog writes back on close.
				printSettings = new DataCubePrintSettings();
				printSettings.DimensionsOnEveryPage = value.DimensionsOnEveryPage;
				printSettings.FieldCaptionsOnEveryPage = value.FieldCaptionsOnEveryPage;
				printSettings.IgnoreColors = value.IgnoreColors;
				printSettings.TitleOnEveryPage = value.TitleOnEveryPage;

				UpdateControl();
			}
		}

		private void UpdateControl()
		{
			// The check box named isMultiColorCheckBox, captioned "Ignore colors", maps to
			// IgnoreColors.
			this.isMultiColorCheckBox.Checked = PrintSettings.IgnoreColors;
			this.fieldCaptionsOnEveryPageCheckBox.Checked = PrintSettings.FieldCaptionsOnEveryPage;
			this.dimensionsOnEveryPageCheckBox.Checked = PrintSettings.DimensionsOnEveryPage;
			this.titleOnEveryPageCheckBox.Checked = PrintSettings.TitleOnEveryPage;
		}

		private void UpdatePrintSettings()
		{
			PrintSettings.IgnoreColors = this.isMultiColorCheckBox.Checked;
			PrintSettings.FieldCaptionsOnEveryPage = this.fieldCaptionsOnEveryPageCheckBox.Checked;
			PrintSettings.DimensionsOnEveryPage = this.dimensionsOnEveryPageCheckBox.Checked;
			PrintSettings.TitleOnEveryPage = this.titleOnEveryPageCheckBox.Checked;
		}

		private void PrintSettingsDialog_Closed(object sender, System.EventArgs e)
		{
			// Closed fires after both OK and Cancel, so the settings are updated either way; only
			// DialogResult tells the two apart.
			this.UpdatePrintSettings();
		}

		private void PrintSettingsDialog_Load(object sender, System.EventArgs e)
		{
			this.localizationProvider1.Localize();
		}
	}
}
