/*
 * A modal dialog for editing data cube settings. Source fields can be placed into X dimension, Y
 * dimension, facts and inactive lists, and the dialog also edits a style sheet and headers and
 * footers. The settings travel as serialized text through the DataCubeSettings property, or as
 * .dcl files through the toolbar. Selecting a field in any of the four lists clears the selection
 * in the other three and shows the field in the property grid. Edits made in the grid are pushed
 * back to every list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Expressions.Design;
using GarteTo.Framework;

namespace GarteTo.Olap.Windows.Forms {

	[ExcludeDocumentationAttribute]
	public class DataCubeWizard : Form {
		private IContainer components;
		private System.Windows.Forms.Panel dialogButtonsPanel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private GarteTo.Framework.Localization.LocalizationProvider localizationProvider1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton openToolStripButton;
		private System.Windows.Forms.ToolStripButton saveToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton autoFormatToolStripButton;

		/// <summary>
		/// expressionService must also implement IServiceProvider, or the explicit cast throws
		/// InvalidCastException.
		/// </summary>
		public DataCubeWizard(IExpressionDataService expressionService) {
			InitializeComponent();
			this.fieldEditorControl1.Provider = (System.IServiceProvider)expressionService;
		}

		[ExcludeDocumentationAttribute]
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataCubeWizard));
            GarteTo.Olap.StyleSheet styleSheet1 = new GarteTo.Olap.StyleSheet();
            GarteTo.Olap.CellStyle cellStyle1 = new GarteTo.Olap.CellStyle();
            GarteTo.Olap.CellStyle cellStyle2 = new GarteTo.Olap.CellStyle();
            GarteTo.Olap.CellBorder cellBorder1 = new GarteTo.Olap.CellBorder();
            GarteTo.Olap.CellStyle cellStyle3 = new GarteTo.Olap.CellStyle();
            GarteTo.Olap.CellStyle cellStyle4 = new GarteTo.Olap.CellStyle();
            GarteTo.Olap.CellStyle cellStyle5 = new GarteTo.Olap.CellStyle();
            GarteTo.Olap.CellStyle cellStyle6 = new GarteTo.Olap.CellStyle();
            GarteTo.Olap.CellStyle cellStyle7 = new GarteTo.Olap.CellStyle();
            GarteTo.Olap.CellStyle cellStyle8 = new GarteTo.Olap.CellStyle();
            GarteTo.Olap.CellStyle cellStyle9 = new GarteTo.Olap.CellStyle();
            GarteTo.Olap.CellStyle cellStyle10 = new GarteTo.Olap.CellStyle();
            this.dialogButtonsPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.localizationProvider1 = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.autoFormatToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.LayoutTabPage = new System.Windows.Forms.TabPage();
            this.controlsPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.fieldEditorControl1 = new GarteTo.Framework.Windows.Forms.LocalizablePropertyGrid();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.factsFields = new GarteTo.Olap.Windows.Forms.FieldsCollectionControl();
            this.inactiveFields = new GarteTo.Olap.Windows.Forms.FieldsCollectionControl();
            this.xDimensionFields = new GarteTo.Olap.Windows.Forms.FieldsCollectionControl();
            this.yDimensionFields = new GarteTo.Olap.Windows.Forms.FieldsCollectionControl();
            this.sourceFields = new GarteTo.Olap.Windows.Forms.FieldsCollectionControl();
            this.StyleSheetTabPage = new System.Windows.Forms.TabPage();
            this.styleSheetEditorControl1 = new GarteTo.Olap.Windows.Forms.StyleSheetEditorControl();
            this.HeadlineTabPage = new System.Windows.Forms.TabPage();
            this.headlineEditorControl1 = new GarteTo.Olap.Windows.Forms.HeadlineEditorControl();
            this.dialogButtonsPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.LayoutTabPage.SuspendLayout();
            this.controlsPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.StyleSheetTabPage.SuspendLayout();
            this.HeadlineTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialogButtonsPanel
            // 
            this.dialogButtonsPanel.Controls.Add(this.tableLayoutPanel1);
            this.dialogButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.localizationProvider1.SetLocalization(this.dialogButtonsPanel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.dialogButtonsPanel.Location = new System.Drawing.Point(0, 497);
            this.dialogButtonsPanel.Name = "dialogButtonsPanel";
            this.dialogButtonsPanel.Size = new System.Drawing.Size(859, 40);
            this.dialogButtonsPanel.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.okButton, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(859, 40);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancelButton.AutoSize = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.localizationProvider1.SetLocalization(this.cancelButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Cancel", "Text", "Cancel")}));
            this.cancelButton.Location = new System.Drawing.Point(87, 12);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 22);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.okButton.AutoSize = true;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.localizationProvider1.SetLocalization(this.okButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "OK", "Text", "OK")}));
            this.okButton.Location = new System.Drawing.Point(6, 12);
            this.okButton.Margin = new System.Windows.Forms.Padding(6, 6, 3, 6);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 22);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Data cube layout|*.dcl|All files|*.*";
            this.localizationProvider1.SetLocalization(this.openFileDialog, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Data cube layout|*.dcl|Sheet Style|*.dcl|Layout and Sheet|*.dcl|All files|*.*";
            this.localizationProvider1.SetLocalization(this.saveFileDialog, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.localizationProvider1.SetLocalization(this.imageList1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // localizationProvider1
            // 
            this.localizationProvider1.SetLocalization(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator1,
            this.autoFormatToolStripButton});
            this.localizationProvider1.SetLocalization(this.toolStrip1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(859, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = ((System.Drawing.Image)(GarteTo.Olap.Properties.Resources.Open));
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.localizationProvider1.SetLocalization(this.openToolStripButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Open", "ToolTipText", "Open")}));
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "toolStripButton1";
            this.openToolStripButton.ToolTipText = "Open";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(GarteTo.Olap.Properties.Resources.Save));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.localizationProvider1.SetLocalization(this.saveToolStripButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Save", "ToolTipText", "Save")}));
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "toolStripButton2";
            this.saveToolStripButton.ToolTipText = "Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.localizationProvider1.SetLocalization(this.toolStripSeparator1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // autoFormatToolStripButton
            // 
            this.autoFormatToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.autoFormatToolStripButton.Image = ((System.Drawing.Image)(GarteTo.Olap.Properties.Resources.AutoFormat));
            this.autoFormatToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.localizationProvider1.SetLocalization(this.autoFormatToolStripButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.AutoFormatDialog", "AutoFormat", "ToolTipText", "Auto format")}));
            this.autoFormatToolStripButton.Name = "autoFormatToolStripButton";
            this.autoFormatToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.autoFormatToolStripButton.Text = "toolStripButton3";
            this.autoFormatToolStripButton.ToolTipText = "Auto format";
            this.autoFormatToolStripButton.Click += new System.EventHandler(this.autoFormatToolStripButton_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.LayoutTabPage);
            this.tabControl.Controls.Add(this.StyleSheetTabPage);
            this.tabControl.Controls.Add(this.HeadlineTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.tabControl, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.tabControl.Location = new System.Drawing.Point(0, 25);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(859, 472);
            this.tabControl.TabIndex = 4;
            this.tabControl.Text = "Layout";
            // 
            // LayoutTabPage
            // 
            this.LayoutTabPage.Controls.Add(this.controlsPanel);
            this.localizationProvider1.SetLocalization(this.LayoutTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.DataCubeWizard", "Layout", "Text", "Layout")}));
            this.LayoutTabPage.Location = new System.Drawing.Point(4, 22);
            this.LayoutTabPage.Name = "LayoutTabPage";
            this.LayoutTabPage.Size = new System.Drawing.Size(851, 446);
            this.LayoutTabPage.TabIndex = 0;
            this.LayoutTabPage.Text = "Layout";
            this.LayoutTabPage.UseVisualStyleBackColor = true;
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.panel1);
            this.controlsPanel.Controls.Add(this.groupBox);
            this.controlsPanel.Controls.Add(this.sourceFields);
            this.controlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.controlsPanel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.controlsPanel.Location = new System.Drawing.Point(0, 0);
            this.controlsPanel.Name = "controlsPanel";
            this.controlsPanel.Size = new System.Drawing.Size(851, 446);
            this.controlsPanel.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.fieldEditorControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.panel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.panel1.Location = new System.Drawing.Point(604, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(247, 446);
            this.panel1.TabIndex = 5;
            // 
            // fieldEditorControl1
            // 
            this.fieldEditorControl1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.fieldEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldEditorControl1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.localizationProvider1.SetLocalization(this.fieldEditorControl1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.DataCubeWizard", "Properties", "Text", "Properties")}));
            this.fieldEditorControl1.Location = new System.Drawing.Point(0, 0);
            this.fieldEditorControl1.Name = "fieldEditorControl1";
            this.fieldEditorControl1.Size = new System.Drawing.Size(247, 446);
            this.fieldEditorControl1.TabIndex = 1;
            this.fieldEditorControl1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.fieldEditorControl1_PropertyValueChanged);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.factsFields);
            this.groupBox.Controls.Add(this.inactiveFields);
            this.groupBox.Controls.Add(this.xDimensionFields);
            this.groupBox.Controls.Add(this.yDimensionFields);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.localizationProvider1.SetLocalization(this.groupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.DataCubeWizard", "DataCubeFields", "Text", "DataCube fields")}));
            this.groupBox.Location = new System.Drawing.Point(182, 0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(422, 446);
            this.groupBox.TabIndex = 1;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "DataCube fields";
            // 
            // factsFields
            // 
            this.factsFields.Caption = "Facts fields";
            this.localizationProvider1.SetLocalization(this.factsFields, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Olap.Common", "FactsFields", "Caption", "Facts fields")}));
            this.factsFields.Location = new System.Drawing.Point(214, 224);
            this.factsFields.Name = "factsFields";
            this.factsFields.Size = new System.Drawing.Size(205, 208);
            this.factsFields.TabIndex = 4;
            this.factsFields.Selected += new System.EventHandler(this.inactiveFields_Selected);
            // 
            // inactiveFields
            // 
            this.inactiveFields.Caption = "Inactive fields";
            this.localizationProvider1.SetLocalization(this.inactiveFields, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Olap.Common", "InactiveFields", "Caption", "Inactive fields")}));
            this.inactiveFields.Location = new System.Drawing.Point(8, 16);
            this.inactiveFields.Name = "inactiveFields";
            this.inactiveFields.Size = new System.Drawing.Size(205, 208);
            this.inactiveFields.TabIndex = 1;
            this.inactiveFields.Selected += new System.EventHandler(this.inactiveFields_Selected);
            // 
            // xDimensionFields
            // 
            this.xDimensionFields.Caption = "X dimension fields";
            this.localizationProvider1.SetLocalization(this.xDimensionFields, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Olap.Common", "XDimensionFields", "Caption", "X dimension fields")}));
            this.xDimensionFields.Location = new System.Drawing.Point(214, 16);
            this.xDimensionFields.Name = "xDimensionFields";
            this.xDimensionFields.Size = new System.Drawing.Size(205, 208);
            this.xDimensionFields.TabIndex = 2;
            this.xDimensionFields.Selected += new System.EventHandler(this.inactiveFields_Selected);
            // 
            // yDimensionFields
            // 
            this.yDimensionFields.Caption = "Y dimension fields";
            this.localizationProvider1.SetLocalization(this.yDimensionFields, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Olap.Common", "YDimensionFields", "Caption", "Y dimension fields")}));
            this.yDimensionFields.Location = new System.Drawing.Point(8, 224);
            this.yDimensionFields.Name = "yDimensionFields";
            this.yDimensionFields.Size = new System.Drawing.Size(205, 208);
            this.yDimensionFields.TabIndex = 3;
            this.yDimensionFields.Selected += new System.EventHandler(this.inactiveFields_Selected);
            // 
            // sourceFields
            // 
            this.sourceFields.Caption = "Source fields";
            this.sourceFields.Dock = System.Windows.Forms.DockStyle.Left;
            this.sourceFields.IsActive = false;
            this.localizationProvider1.SetLocalization(this.sourceFields, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.DataCubeWizard", "SourceFields", "Caption", "Source fields")}));
            this.sourceFields.Location = new System.Drawing.Point(0, 0);
            this.sourceFields.Name = "sourceFields";
            this.sourceFields.Size = new System.Drawing.Size(182, 446);
            this.sourceFields.TabIndex = 0;
            // 
            // StyleSheetTabPage
            // 
            this.StyleSheetTabPage.Controls.Add(this.styleSheetEditorControl1);
            this.localizationProvider1.SetLocalization(this.StyleSheetTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.DataCubeWizard", "StyleSheet", "Text", "Style sheet")}));
            this.StyleSheetTabPage.Location = new System.Drawing.Point(4, 22);
            this.StyleSheetTabPage.Name = "StyleSheetTabPage";
            this.StyleSheetTabPage.Size = new System.Drawing.Size(851, 446);
            this.StyleSheetTabPage.TabIndex = 1;
            this.StyleSheetTabPage.Text = "Style sheet";
            this.StyleSheetTabPage.UseVisualStyleBackColor = true;
            this.StyleSheetTabPage.Visible = false;
            // 
            // styleSheetEditorControl1
            // 
            this.styleSheetEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.styleSheetEditorControl1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.styleSheetEditorControl1.Location = new System.Drawing.Point(0, 0);
            this.styleSheetEditorControl1.Name = "styleSheetEditorControl1";
            this.styleSheetEditorControl1.Size = new System.Drawing.Size(851, 446);
            cellStyle1.BackColor = System.Drawing.Color.Black;
            cellStyle1.Font = new System.Drawing.Font("Arial", 10F);
            cellStyle1.ForeColor = System.Drawing.Color.White;
            styleSheet1.ActiveCellStyle = cellStyle1;
            cellStyle2.Font = new System.Drawing.Font("Arial", 10F);
            styleSheet1.EvenRowFactStyle = cellStyle2;
            styleSheet1.FactBorder = cellBorder1;
            cellStyle3.Font = new System.Drawing.Font("Arial", 10F);
            styleSheet1.FieldCaptionStyle = cellStyle3;
            cellStyle4.Font = new System.Drawing.Font("Arial", 10F);
            styleSheet1.GroupTotalStyle = cellStyle4;
            cellStyle5.Font = new System.Drawing.Font("Arial", 10F);
            styleSheet1.MainTotalStyle = cellStyle5;
            styleSheet1.Name = "";
            cellStyle6.Font = new System.Drawing.Font("Arial", 10F);
            styleSheet1.OddRowFactStyle = cellStyle6;
            cellStyle7.Font = new System.Drawing.Font("Arial", 10F);
            styleSheet1.TableCaptionStyle = cellStyle7;
            cellStyle8.Font = new System.Drawing.Font("Arial", 10F);
            styleSheet1.TotalStyle = cellStyle8;
            cellStyle9.Font = new System.Drawing.Font("Arial", 10F);
            styleSheet1.XDimensionStyle = cellStyle9;
            cellStyle10.Font = new System.Drawing.Font("Arial", 10F);
            styleSheet1.YDimensionStyle = cellStyle10;
            this.styleSheetEditorControl1.StyleSheet = styleSheet1;
            this.styleSheetEditorControl1.TabIndex = 0;
            // 
            // HeadlineTabPage
            // 
            this.HeadlineTabPage.Controls.Add(this.headlineEditorControl1);
            this.localizationProvider1.SetLocalization(this.HeadlineTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.DataCubeWizard", "HeadersAndFooters", "Text", "Headers and Footers")}));
            this.HeadlineTabPage.Location = new System.Drawing.Point(4, 22);
            this.HeadlineTabPage.Name = "HeadlineTabPage";
            this.HeadlineTabPage.Size = new System.Drawing.Size(851, 446);
            this.HeadlineTabPage.TabIndex = 2;
            this.HeadlineTabPage.Text = "Headers and Footers";
            this.HeadlineTabPage.UseVisualStyleBackColor = true;
            // 
            // headlineEditorControl1
            // 
            this.headlineEditorControl1.BackColor = System.Drawing.SystemColors.Control;
            this.headlineEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.headlineEditorControl1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.headlineEditorControl1.Location = new System.Drawing.Point(0, 0);
            this.headlineEditorControl1.Name = "headlineEditorControl1";
            this.headlineEditorControl1.Size = new System.Drawing.Size(851, 446);
            this.headlineEditorControl1.TabIndex = 0;
            // 
            // DataCubeWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(859, 537);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.dialogButtonsPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.localizationProvider1.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.DataCubeWizard", "DataCubeWizard", "Text", "DataCube wizard")}));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataCubeWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DataCube wizard";
            this.Load += new System.EventHandler(this.DataCubeWizard_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DataCubeWizard_Closing);
            this.dialogButtonsPanel.ResumeLayout(false);
            this.dialogButtonsPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.LayoutTabPage.ResumeLayout(false);
            this.controlsPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.StyleSheetTabPage.ResumeLayout(false);
            this.HeadlineTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		/// <summary>
		/// The getter snapshots the controls through GetDataCubeSetings and serializes the result
		/// into a string.
		/// </summary>
		public string DataCubeSettings {
			get {
				StringBuilder sb = new StringBuilder();
				DataCubeSettings dcs = GetDataCubeSetings();
				XSerializationManager.Write(dcs, new StringWriter(sb));
				return sb.ToString();
			}
			// An empty string loads fresh settings with an empty layout and style sheet, and any
			// other text is deserialized. Either way Init pushes the result into the controls, and
			// a null value fails at value.Length.
			set {
				DataCubeSettings dcs = null;
				if(value.Length > 0)
					dcs = (DataCubeSettings)XSerializationManager.Read(new StringReader(value));
				else {
					dcs = new DataCubeSettings();
					dcs.DataCubeLayout = new DataCubeLayout();
					dcs.StyleSheet = new StyleSheet();
				}
				Init(dcs);
			}
		}

		private string[] accessibleFieldsNames;

		public string[] AccessibleFieldsNames {
			get {
				return accessibleFieldsNames;
			}
			// Setting the names rebuilds the source list at once, so the list always reflects the
			// latest array.
			set {
				accessibleFieldsNames = value;
				sourceFields.SetFields(GetSourceFields());
			}
		}

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage LayoutTabPage;
		private System.Windows.Forms.Panel controlsPanel;
		private System.Windows.Forms.Panel panel1;
		private GarteTo.Framework.Windows.Forms.LocalizablePropertyGrid fieldEditorControl1;
		private System.Windows.Forms.GroupBox groupBox;
		private GarteTo.Olap.Windows.Forms.FieldsCollectionControl factsFields;
		private GarteTo.Olap.Windows.Forms.FieldsCollectionControl inactiveFields;
		private GarteTo.Olap.Windows.Forms.FieldsCollectionControl xDimensionFields;
		private GarteTo.Olap.Windows.Forms.FieldsCollectionControl yDimensionFields;
		private GarteTo.Olap.Windows.Forms.FieldsCollectionControl sourceFields;
		private System.Windows.Forms.TabPage StyleSheetTabPage;
		private StyleSheetEditorControl styleSheetEditorControl1;
		private System.Windows.Forms.TabPage HeadlineTabPage;
		private HeadlineEditorControl headlineEditorControl1;
		private System.Windows.Forms.TabPage stylesTabPage;

		/// <summary>
		/// Hiding removes the tab at index 1 and keeps it in stylesTabPage so it can be inserted
		/// back at the same index. The page starts out present, so setting true does nothing until
		/// it has been hidden once.
		/// </summary>
		public bool ShowStylesPage {
			get {
				return tabControl.TabPages.Contains(StyleSheetTabPage);
			}
			set {
				if (ShowStylesPage == value) return;
				if (value) tabControl.TabPages.Insert(1, stylesTabPage);
				else {
					stylesTabPage = tabControl.TabPages[1];
					tabControl.TabPages.RemoveAt(1);
				}
			}
		}

		/// <summary>
		/// Each accessible name is passed twice to Field, and an empty array gives an empty
		/// collection.
		/// </summary>
		private FieldsCollection GetSourceFields() {
			FieldsCollection fields = new FieldsCollection();
			if(sourceFields != null)
				for( int i = 0; i < AccessibleFieldsNames.Length; i++ )
					fields.Add(new Field(AccessibleFieldsNames[i], AccessibleFieldsNames[i]));
			return fields;
		}

		/// <summary>
		/// A null layout or style sheet leaves the matching controls unchanged. A file saved with
		/// only one part therefore overlays the current state instead of clearing the other part.
		/// </summary>
		private void Init(DataCubeSettings dataCubeSettings) {
			if (dataCubeSettings.DataCubeLayout != null) {
				xDimensionFields.SetFields(dataCubeSettings.DataCubeLayout.XDimensions);
				yDimensionFields.SetFields(dataCubeSettings.DataCubeLayout.YDimensions);
				factsFields.SetFields(dataCubeSettings.DataCubeLayout.Facts);
				inactiveFields.SetFields(dataCubeSettings.DataCubeLayout.InactiveFields);
				headlineEditorControl1.Footer = dataCubeSettings.DataCubeLayout.Footer;
				headlineEditorControl1.Header = dataCubeSettings.DataCubeLayout.Header;
				headlineEditorControl1.PageFooter = dataCubeSettings.DataCubeLayout.PageFooter;
				headlineEditorControl1.PageHeader = dataCubeSettings.DataCubeLayout.PageHeader;
			}
			if (dataCubeSettings.StyleSheet != null) {
				styleSheetEditorControl1.StyleSheet = dataCubeSettings.StyleSheet;
			}
		}

		/// <summary>
		/// Each list is cleared before AddRange, so the result holds exactly the fields currently
		/// shown in the four lists. The style sheet is assigned as the editor's StyleSheet property
		/// returns it.
		/// </summary>
		public DataCubeSettings GetDataCubeSetings() {
			DataCubeSettings dataCubeSettings = new DataCubeSettings();
			dataCubeSettings.DataCubeLayout = new DataCubeLayout();
			dataCubeSettings.DataCubeLayout.XDimensions.Clear();
			dataCubeSettings.DataCubeLayout.XDimensions.AddRange(xDimensionFields.GetFields());
			dataCubeSettings.DataCubeLayout.YDimensions.Clear();
			dataCubeSettings.DataCubeLayout.YDimensions.AddRange(yDimensionFields.GetFields());
			dataCubeSettings.DataCubeLayout.Facts.Clear();
			dataCubeSettings.DataCubeLayout.Facts.AddRange(factsFields.GetFields());
			dataCubeSettings.DataCubeLayout.InactiveFields.Clear();
			dataCubeSettings.DataCubeLayout.InactiveFields.AddRange(inactiveFields.GetFields());
			dataCubeSettings.StyleSheet = styleSheetEditorControl1.StyleSheet;
			
			dataCubeSettings.DataCubeLayout.Footer = headlineEditorControl1.Footer;
			dataCubeSettings.DataCubeLayout.Header = headlineEditorControl1.Header;
			dataCubeSettings.DataCubeLayout.PageFooter = headlineEditorControl1.PageFooter;
			dataCubeSettings.DataCubeLayout.PageHeader = headlineEditorControl1.PageHeader;
			return dataCubeSettings;
		}

		/// <summary>
		/// Cancelling the dialog changes nothing, and a loaded file replaces only the parts it
		/// contains (see Init).
		/// </summary>
		private void Open() {
			if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				DataCubeSettings dataCubeSettings = (DataCubeSettings)XSerializationManager.Read(openFileDialog.FileName);
				Init(dataCubeSettings);
				
			}
		}

		/// <summary>
		/// FilterIndex is 1-based and follows the save filter's order. Index 1 maps to Layout and
		/// index 2 to StyleSheet. Index 3 ("Layout and Sheet"), index 4 ("All files") and any other
		/// value map to Both.
		/// </summary>
		private DataCubeSettings.UpdateMode GetMode(int filterIndex) {
			if (filterIndex == 1) return GarteTo.Olap.DataCubeSettings.UpdateMode.Layout;
			if (filterIndex == 2) return GarteTo.Olap.DataCubeSettings.UpdateMode.StyleSheet;
			return GarteTo.Olap.DataCubeSettings.UpdateMode.Both;
		}

		private void Save() {
			if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				DataCubeSettings dataCubeSettings = GetDataCubeSetings();
				DataCubeSettings.UpdateMode mode = GetMode(saveFileDialog.FilterIndex);
				// Each part is dropped when the mode lacks its bit. For filter index 2 the mode is
				// StyleSheet, so DataCubeLayout is nulled before writing unless that value also
				// carries the Layout bit.
				if ((mode & GarteTo.Olap.DataCubeSettings.UpdateMode.Layout) != GarteTo.Olap.DataCubeSettings.UpdateMode.Layout) dataCubeSettings.DataCubeLayout = null;
				if ((mode & GarteTo.Olap.DataCubeSettings.UpdateMode.StyleSheet) != GarteTo.Olap.DataCubeSettings.UpdateMode.StyleSheet) dataCubeSettings.StyleSheet = null;
				XSerializationManager.Write(dataCubeSettings, saveFileDialog.FileName);
			}
		}

		/// <summary>
		/// This handler is wired to all four field lists, but not to the source list. Other
		/// selections are reset only when the sender actually has a selection, so a deselect leaves
		/// them alone. The grid then shows the sender's field, or nothing when it is null.
		/// </summary>
		private void inactiveFields_Selected(object sender, EventArgs e ) {
			FieldsCollectionControl collectionControl = sender as FieldsCollectionControl;
			if( collectionControl != null ) {
				if( collectionControl.SelectedField != null ) {
					if( collectionControl != xDimensionFields )
						xDimensionFields.ResetSelection();
					if( collectionControl != yDimensionFields )
						yDimensionFields.ResetSelection();
					if( collectionControl != factsFields )
						factsFields.ResetSelection();
					if( collectionControl != inactiveFields )
						inactiveFields.ResetSelection();
				}
				Field field = collectionControl.SelectedField;
				fieldEditorControl1.SelectedObject = field;
			}
		}

		/// <summary>
		/// Applies the localization binds set up in InitializeComponent, replacing the designer's
		/// default texts.
		/// </summary>
		private void DataCubeWizard_Load( object sender, System.EventArgs e ) {			
			localizationProvider1.Localize();
		}

		private void DataCubeWizard_Closing( object sender, System.ComponentModel.CancelEventArgs e ) {
			fieldEditorControl1.Refresh();	
		}

		/// <summary>
		/// Each list refreshes its selected field after a grid edit so the change becomes visible.
		/// The selection handler keeps at most one of the four lists selected.
		/// </summary>
		void fieldEditorControl1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e) {
			inactiveFields.UpdateSelectedField();
			xDimensionFields.UpdateSelectedField();
			yDimensionFields.UpdateSelectedField();
			factsFields.UpdateSelectedField();
		}

		private void openToolStripButton_Click(object sender, EventArgs e) {
			Open();
		}

		private void saveToolStripButton_Click(object sender, EventArgs e) {
			Save();
		}

		/// <summary>
		/// Delegates to the style sheet editor, which applies its formatting to the style sheet
		/// being edited.
		/// </summary>
		private void autoFormatToolStripButton_Click(object sender, EventArgs e) {
			styleSheetEditorControl1.AutoFormat();
		}
	}
}
