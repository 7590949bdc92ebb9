/*
 * A WinForms panel that edits the sizing settings of an ImageExport: either an explicit width and
 * height, or a resolution with a scale factor. Assigning Export copies the export's current values
 * into the controls through UpdateFields. After that, each value change, radio toggle or
 * validation calls UpdateExport, which writes every control value back to the export. The start
 * flag blocks that write-back while UpdateFields fills the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Export
{
	/// <summary>
	/// Settings panel for image export.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	[ExcludeDocumentation]
	internal class ImageExportDialog : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label widthLabel;
		private System.Windows.Forms.RadioButton sizeRadioButton;
		private System.Windows.Forms.RadioButton resolutionRadioButton;
		private System.Windows.Forms.Label scaleLabel;
		private System.Windows.Forms.Label heightLabel;
		private System.Windows.Forms.Label dpiLabel;
		private System.Windows.Forms.NumericUpDown scaleFiled;
		private System.Windows.Forms.NumericUpDown widthFiled;
		private System.Windows.Forms.NumericUpDown heightFiled;
		private System.Windows.Forms.NumericUpDown resolutionFiled;
		private System.Windows.Forms.Label resolutionLabel;
		private GarteTo.Framework.Localization.LocalizationProvider lp;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.ComponentModel.IContainer components;
		public ImageExportDialog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.widthLabel = new System.Windows.Forms.Label();
			this.sizeRadioButton = new System.Windows.Forms.RadioButton();
			this.resolutionRadioButton = new System.Windows.Forms.RadioButton();
			this.scaleLabel = new System.Windows.Forms.Label();
			this.heightLabel = new System.Windows.Forms.Label();
			this.scaleFiled = new System.Windows.Forms.NumericUpDown();
			this.dpiLabel = new System.Windows.Forms.Label();
			this.widthFiled = new System.Windows.Forms.NumericUpDown();
			this.heightFiled = new System.Windows.Forms.NumericUpDown();
			this.resolutionFiled = new System.Windows.Forms.NumericUpDown();
			this.resolutionLabel = new System.Windows.Forms.Label();
			this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.scaleFiled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.widthFiled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heightFiled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resolutionFiled)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// widthLabel
			// 
			this.widthLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.widthLabel.AutoSize = true;
			this.widthLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lp.SetLocalization(this.widthLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
																																												new GarteTo.Framework.Localization.LocalizationBind("Framework.Export.ImageExportDialog", "Witdh", "Text", "Width")}));
			this.widthLabel.Location = new System.Drawing.Point(112, 6);
			this.widthLabel.Name = "widthLabel";
			this.widthLabel.Size = new System.Drawing.Size(35, 13);
			this.widthLabel.TabIndex = 1;
			this.widthLabel.Text = "Width";
			this.widthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// sizeRadioButton
			// 
			this.sizeRadioButton.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.sizeRadioButton.AutoSize = true;
			this.sizeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lp.SetLocalization(this.sizeRadioButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
																																															new GarteTo.Framework.Localization.LocalizationBind("Framework.Export.ImageExportDialog", "Size", "Text", "Size")}));
			this.sizeRadioButton.Location = new System.Drawing.Point(3, 4);
			this.sizeRadioButton.Name = "sizeRadioButton";
			this.sizeRadioButton.Size = new System.Drawing.Size(81, 18);
			this.sizeRadioButton.TabIndex = 0;
			this.sizeRadioButton.Text = "Size";
			this.sizeRadioButton.CheckedChanged += new System.EventHandler(this.ValueChanged);
			// 
			// resolutionRadioButton
			// 
			this.resolutionRadioButton.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.resolutionRadioButton.AutoSize = true;
			this.resolutionRadioButton.Checked = true;
			this.resolutionRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lp.SetLocalization(this.resolutionRadioButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
																																																	   new GarteTo.Framework.Localization.LocalizationBind("Framework.Export.ImageExportDialog", "Resolution", "Text", "Resolution")}));
			this.resolutionRadioButton.Location = new System.Drawing.Point(3, 30);
			this.resolutionRadioButton.Name = "resolutionRadioButton";
			this.resolutionRadioButton.Size = new System.Drawing.Size(81, 18);
			this.resolutionRadioButton.TabIndex = 5;
			this.resolutionRadioButton.TabStop = true;
			this.resolutionRadioButton.Text = "Resolution";
			this.resolutionRadioButton.CheckedChanged += new System.EventHandler(this.ValueChanged);
			// 
			// scaleLabel
			// 
			this.scaleLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.scaleLabel.AutoSize = true;
			this.scaleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lp.SetLocalization(this.scaleLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
																																														 new GarteTo.Framework.Localization.LocalizationBind("Framework.Export.ImageExportDialog", "Scale", "Text", "Scale")}));
			this.scaleLabel.Location = new System.Drawing.Point(243, 32);
			this.scaleLabel.Name = "scaleLabel";
			this.scaleLabel.Size = new System.Drawing.Size(34, 13);
			this.scaleLabel.TabIndex = 9;
			this.scaleLabel.Text = "Scale";
			// 
			// heightLabel
			// 
			this.heightLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.heightLabel.AutoSize = true;
			this.heightLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lp.SetLocalization(this.heightLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
																																															new GarteTo.Framework.Localization.LocalizationBind("Framework.Export.ImageExportDialog", "Height", "Text", "Height")}));
			this.heightLabel.Location = new System.Drawing.Point(239, 6);
			this.heightLabel.Name = "heightLabel";
			this.heightLabel.Size = new System.Drawing.Size(38, 13);
			this.heightLabel.TabIndex = 3;
			this.heightLabel.Text = "Height";
			this.heightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// scaleFiled
			// 
			this.scaleFiled.AutoSize = true;
			this.scaleFiled.DecimalPlaces = 1;
			this.scaleFiled.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scaleFiled.Increment = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 65536});
			this.lp.SetLocalization(this.scaleFiled, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.scaleFiled.Location = new System.Drawing.Point(283, 29);
			this.scaleFiled.Minimum = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   65536});
			this.scaleFiled.Name = "scaleFiled";
			this.scaleFiled.Size = new System.Drawing.Size(53, 20);
			this.scaleFiled.TabIndex = 10;
			this.scaleFiled.Value = new System.Decimal(new int[] {
																	 10,
																	 0,
																	 0,
																	 65536});
			this.scaleFiled.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.scaleFiled.Validating += new System.ComponentModel.CancelEventHandler(this.Validating);
			// 
			// dpiLabel
			// 
			this.dpiLabel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.dpiLabel.AutoSize = true;
			this.dpiLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lp.SetLocalization(this.dpiLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.dpiLabel.Location = new System.Drawing.Point(212, 32);
			this.dpiLabel.Name = "dpiLabel";
			this.dpiLabel.Size = new System.Drawing.Size(21, 13);
			this.dpiLabel.TabIndex = 8;
			this.dpiLabel.Text = "dpi";
			// 
			// widthFiled
			// 
			this.widthFiled.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.widthFiled.AutoSize = true;
			this.widthFiled.Increment = new System.Decimal(new int[] {
																		 5,
																		 0,
																		 0,
																		 0});
			this.lp.SetLocalization(this.widthFiled, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.widthFiled.Location = new System.Drawing.Point(153, 3);
			this.widthFiled.Maximum = new System.Decimal(new int[] {
																	   10000,
																	   0,
																	   0,
																	   0});
			this.widthFiled.Minimum = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   0});
			this.widthFiled.Name = "widthFiled";
			this.widthFiled.Size = new System.Drawing.Size(53, 20);
			this.widthFiled.TabIndex = 2;
			this.widthFiled.Value = new System.Decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			this.widthFiled.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.widthFiled.Validating += new System.ComponentModel.CancelEventHandler(this.Validating);
			// 
			// heightFiled
			// 
			this.heightFiled.AutoSize = true;
			this.heightFiled.Dock = System.Windows.Forms.DockStyle.Fill;
			this.heightFiled.Increment = new System.Decimal(new int[] {
																		  5,
																		  0,
																		  0,
																		  0});
			this.lp.SetLocalization(this.heightFiled, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.heightFiled.Location = new System.Drawing.Point(283, 3);
			this.heightFiled.Maximum = new System.Decimal(new int[] {
																		10000,
																		0,
																		0,
																		0});
			this.heightFiled.Minimum = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			this.heightFiled.Name = "heightFiled";
			this.heightFiled.Size = new System.Drawing.Size(53, 20);
			this.heightFiled.TabIndex = 4;
			this.heightFiled.Value = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			this.heightFiled.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.heightFiled.Validating += new System.ComponentModel.CancelEventHandler(this.Validating);
			// 
			// resolutionFiled
			// 
			this.resolutionFiled.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.resolutionFiled.AutoSize = true;
			this.lp.SetLocalization(this.resolutionFiled, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.resolutionFiled.Location = new System.Drawing.Point(153, 29);
			this.resolutionFiled.Maximum = new System.Decimal(new int[] {
																			500,
																			0,
																			0,
																			0});
			this.resolutionFiled.Minimum = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.resolutionFiled.Name = "resolutionFiled";
			this.resolutionFiled.Size = new System.Drawing.Size(53, 20);
			this.resolutionFiled.TabIndex = 7;
			this.resolutionFiled.Value = new System.Decimal(new int[] {
																		  96,
																		  0,
																		  0,
																		  0});
			this.resolutionFiled.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.resolutionFiled.Validating += new System.ComponentModel.CancelEventHandler(this.Validating);
			// 
			// resolutionLabel
			// 
			this.resolutionLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.resolutionLabel.AutoSize = true;
			this.lp.SetLocalization(this.resolutionLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
																																															  new GarteTo.Framework.Localization.LocalizationBind("Framework.Export.ImageExportDialog", "Resolution", "Text", "Resolution")}));
			this.resolutionLabel.Location = new System.Drawing.Point(90, 32);
			this.resolutionLabel.Name = "resolutionLabel";
			this.resolutionLabel.Size = new System.Drawing.Size(57, 13);
			this.resolutionLabel.TabIndex = 6;
			this.resolutionLabel.Text = "Resolution";
			// 
			// lp
			// 
			this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 6;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.sizeRadioButton, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.resolutionRadioButton, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.widthLabel, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.resolutionLabel, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.widthFiled, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.resolutionFiled, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.dpiLabel, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.scaleLabel, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.heightLabel, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.heightFiled, 5, 0);
			this.tableLayoutPanel1.Controls.Add(this.scaleFiled, 5, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(339, 52);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// ImageExportDialog
			// 
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.tableLayoutPanel1);
			this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.MinimumSize = new System.Drawing.Size(300, 50);
			this.Name = "ImageExportDialog";
			this.Size = new System.Drawing.Size(339, 52);
			this.Click += new System.EventHandler(this.ValueChanged);
			((System.ComponentModel.ISupportInitialize)(this.scaleFiled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.widthFiled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.heightFiled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resolutionFiled)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		/// <summary>
		/// Null until Export is assigned; while null, UpdateFields and UpdateExport return at once.
		/// </summary>
		private ImageExport export;
		/// <summary>
		/// Stays false until the first UpdateFields finishes and is cleared again while it runs.
		/// Without it, the change events raised by filling the controls would write half-copied
		/// values back to the export.
		/// </summary>
		private bool start;
		public ImageExport Export
		{
			get
			{
				return export;
			}
			set
			{
				export = value;
				UpdateFields();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Copies the values in again on load, then applies localized texts.
			UpdateFields();
			lp.Localize();
		}

		private void ValueChanged(object sender, EventArgs e)
		{
			UpdateExport();
		}
		
		private void UpdateFields()
		{
			if(Export == null)
				return ;
			start = false;
			bool isResolution = Export.Mode == ImageExport.SizeMode.Resolution;
			sizeRadioButton.Checked = ! isResolution;
			resolutionRadioButton.Checked = isResolution;
			// Only the controls for the active mode stay enabled.
			SelectionSizeOrResult(isResolution);
			resolutionFiled.Value = Export.Resolution;
			scaleFiled.Value = (decimal)Export.Scale;
			widthFiled.Value = (decimal)Export.Size.Width;
			heightFiled.Value = (decimal)Export.Size.Height;
			start = true;
		}

		private void SelectionSizeOrResult(bool isResolution)
		{
			widthFiled.Enabled = ! isResolution;
			widthLabel.Enabled = ! isResolution;
			heightFiled.Enabled = ! isResolution;
			heightLabel.Enabled = ! isResolution;
			resolutionFiled.Enabled = isResolution;
			resolutionLabel.Enabled = isResolution;
			dpiLabel.Enabled = isResolution;
			scaleFiled.Enabled = isResolution;
			scaleLabel.Enabled = isResolution;
		}
		
		/// <summary>
		/// Writes all four values whatever the mode, so values entered for the inactive mode are
		/// kept. For example, a scale field of 1.5 becomes a Scale of 1.5, and a resolution of 96
		/// stays 96.
		/// </summary>
		private void UpdateExport()
		{
			if(Export == null || ! start)
				return;
			
			
			bool isResolution = resolutionRadioButton.Checked;
			SelectionSizeOrResult(isResolution);

			Export.Mode = isResolution ? ImageExport.SizeMode.Resolution: ImageExport.SizeMode.Size;
			Export.Resolution = (int)resolutionFiled.Value;
			Export.Scale = (double)scaleFiled.Value;
			// The width and height fields have a minimum of 1, so the Size setter's non-positive
			// check does not throw here.
			Export.Size = new Vector((int)widthFiled.Value , (int)heightFiled.Value);
		}

		/// <summary>
		/// Also pushes typed text that is committed when the control loses focus.
		/// </summary>
		private void Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			UpdateExport();
		}
	}
}
