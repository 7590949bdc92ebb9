namespace GarteTo.Reporting.Wizards.PivotTableWizard
{
	partial class ModernPivotTableWizardForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModernPivotTableWizardForm));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.okButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.saveButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.previewTemplateButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.previewDocumentButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.tabControl1 = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
			this.tabPage1 = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.commonWizardControl = new GarteTo.Reporting.Wizards.ModernCommonWizardControl();
			this.tabPage2 = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.layoutGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.configLayoutButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.nestedFieldsGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this.addNestedFieldButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.removeNestedFieldButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.nestedFieldsListBox = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this.dataSourceLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.dataSourceTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.dataSourceButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.displayGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.renderingGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.showTableCaptionCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.showRepeatTextCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.showSingleFactCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.dimensionOnEveryPageCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.formattingGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.autoColumnWidthcheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.autoRowHeightModeLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.rowHeightLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.autoRowHeightModeComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.rowHeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.tableCaptionLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.tableCaptionTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.previewTemplateToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.previewDocumentToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.tabControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabPage1)).BeginInit();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabPage2)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutGroupBox)).BeginInit();
			this.layoutGroupBox.Panel.SuspendLayout();
			this.layoutGroupBox.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nestedFieldsGroupBox)).BeginInit();
			this.nestedFieldsGroupBox.Panel.SuspendLayout();
			this.nestedFieldsGroupBox.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.displayGroupBox)).BeginInit();
			this.displayGroupBox.Panel.SuspendLayout();
			this.displayGroupBox.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.renderingGroupBox)).BeginInit();
			this.renderingGroupBox.Panel.SuspendLayout();
			this.renderingGroupBox.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.formattingGroupBox)).BeginInit();
			this.formattingGroupBox.Panel.SuspendLayout();
			this.formattingGroupBox.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.autoRowHeightModeComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rowHeightNumericUpDown)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.toolStripContainer1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cancelButton, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.okButton, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.previewDocumentButton, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.saveButton, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.previewTemplateButton, 1, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(692, 566);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.okButton.AutoSize = true;
			this.okButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.lp.SetLocalization(this.okButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "OK", "Text", "OK") }));
			this.okButton.Location = new System.Drawing.Point(533, 536);
			this.okButton.Margin = new System.Windows.Forms.Padding(6, 3, 3, 6);
			this.okButton.MinimumSize = new System.Drawing.Size(75, 22);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 24);
			this.okButton.TabIndex = 1;
			this.okButton.Values.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.finishButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.cancelButton.AutoSize = true;
			this.cancelButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.lp.SetLocalization(this.cancelButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Cancel", "Text", "Cancel") }));
			this.cancelButton.Location = new System.Drawing.Point(614, 536);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.cancelButton.MinimumSize = new System.Drawing.Size(75, 22);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 24);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Values.Text = "Cancel";
			// 
			// saveButton
			// 
			this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.saveButton.AutoSize = true;
			this.saveButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.lp.SetLocalization(this.saveButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Save", "Text", "Save") }));
			this.saveButton.Location = new System.Drawing.Point(222, 536);
			this.saveButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.saveButton.MinimumSize = new System.Drawing.Size(75, 22);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 24);
			this.saveButton.TabIndex = 3;
			this.saveButton.Values.Text = "Save";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// previewTemplateButton
			// 
			this.previewTemplateButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.previewTemplateButton.AutoSize = true;
			this.previewTemplateButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.lp.SetLocalization(this.previewTemplateButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "Previewtemplate", "Text", "Preview template") }));
			this.previewTemplateButton.Location = new System.Drawing.Point(303, 536);
			this.previewTemplateButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.previewTemplateButton.MinimumSize = new System.Drawing.Size(75, 22);
			this.previewTemplateButton.Name = "previewTemplateButton";
			this.previewTemplateButton.Size = new System.Drawing.Size(104, 24);
			this.previewTemplateButton.TabIndex = 4;
			this.previewTemplateButton.Values.Text = "Preview template";
			this.previewTemplateButton.Click += new System.EventHandler(this.previewButton_Click);
			// 
			// previewDocumentButton
			// 
			this.previewDocumentButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.previewDocumentButton.AutoSize = true;
			this.previewDocumentButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.lp.SetLocalization(this.previewDocumentButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "PreviewDocument", "Text", "Preview document") }));
			this.previewDocumentButton.Location = new System.Drawing.Point(413, 536);
			this.previewDocumentButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.previewDocumentButton.MinimumSize = new System.Drawing.Size(75, 22);
			this.previewDocumentButton.Name = "previewDocumentButton";
			this.previewDocumentButton.Size = new System.Drawing.Size(111, 24);
			this.previewDocumentButton.TabIndex = 5;
			this.previewDocumentButton.Values.Text = "Preview document";
			this.previewDocumentButton.Click += new System.EventHandler(this.previewDocumentButton_Click);
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.BottomToolStripPanelVisible = false;
			this.tableLayoutPanel1.SetColumnSpan(this.toolStripContainer1, 5);
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.tabControl1);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(686, 502);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.LeftToolStripPanelVisible = false;
			this.toolStripContainer1.Location = new System.Drawing.Point(3, 3);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.RightToolStripPanelVisible = false;
			this.toolStripContainer1.Size = new System.Drawing.Size(686, 527);
			this.toolStripContainer1.TabIndex = 0;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
			this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// tabControl1
			// 
			this.tabControl1.Button.CloseButtonAction = ComponentFactory.Krypton.Navigator.CloseButtonAction.None;
			this.tabControl1.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.tabControl1.Button.ContextButtonAction = ComponentFactory.Krypton.Navigator.ContextButtonAction.None;
			this.tabControl1.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.tabControl1.Button.NextButtonAction = ComponentFactory.Krypton.Navigator.DirectionButtonAction.None;
			this.tabControl1.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.tabControl1.Button.PreviousButtonAction = ComponentFactory.Krypton.Navigator.DirectionButtonAction.None;
			this.tabControl1.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabPage1,
            this.tabPage2});
			this.tabControl1.Panel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlRibbon;
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(686, 502);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.lp.SetLocalization(this.tabPage1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "CommonSettings", "Text", "Common settings") }));
			this.tabPage1.Controls.Add(this.commonWizardControl);
			this.tabPage1.Flags = 65534;
			this.tabPage1.LastVisibleSet = true;
			this.tabPage1.MinimumSize = new System.Drawing.Size(50, 50);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(684, 475);
			this.tabPage1.Text = "Common settings";
			this.tabPage1.ToolTipTitle = "Page ToolTip";
			this.tabPage1.UniqueName = "49DCE5D35E5B435BC09A14A953D9485F";
			// 
			// commonWizardControl
			// 
			this.commonWizardControl.AutoSize = true;
			this.commonWizardControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.commonWizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.commonWizardControl.Location = new System.Drawing.Point(3, 3);
			this.commonWizardControl.Margin = new System.Windows.Forms.Padding(4);
			this.commonWizardControl.Name = "commonWizardControl";
			this.commonWizardControl.Size = new System.Drawing.Size(678, 469);
			this.commonWizardControl.TabIndex = 0;
			this.commonWizardControl.Wizard = null;
			// 
			// tabPage2
			// 
			this.tabPage2.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.lp.SetLocalization(this.tabPage2, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "PivotTableSettings", "Text", "Pivot table settings"), new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "PivotTableSettings", "ToolTipText", "Pivot table settings") }));
			this.tabPage2.Controls.Add(this.tableLayoutPanel2);
			this.tabPage2.Flags = 65534;
			this.tabPage2.LastVisibleSet = true;
			this.tabPage2.MinimumSize = new System.Drawing.Size(50, 50);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(678, 477);
			this.tabPage2.Text = "Pivot table settings";
			this.tabPage2.ToolTipBody = "Pivot table settings";
			this.tabPage2.ToolTipTitle = "Page ToolTip";
			this.tabPage2.UniqueName = "F5B9CFEF99BC47513A8031D80958271C";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.layoutGroupBox, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.displayGroupBox, 0, 1);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 2;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.Size = new System.Drawing.Size(672, 471);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// layoutGroupBox
			// 
			this.layoutGroupBox.AutoSize = true;
			this.layoutGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
			this.layoutGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.layoutGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "Layout", "Text", "Layout") }));
			this.layoutGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.layoutGroupBox.Location = new System.Drawing.Point(3, 3);
			this.layoutGroupBox.Name = "layoutGroupBox";
			// 
			// layoutGroupBox.Panel
			// 
			this.layoutGroupBox.Panel.Controls.Add(this.tableLayoutPanel7);
			this.layoutGroupBox.Size = new System.Drawing.Size(666, 238);
			this.layoutGroupBox.TabIndex = 0;
			this.layoutGroupBox.Values.Heading = "Layout";
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.AutoSize = true;
			this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel7.ColumnCount = 2;
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel7.Controls.Add(this.configLayoutButton, 0, 2);
			this.tableLayoutPanel7.Controls.Add(this.nestedFieldsGroupBox, 0, 1);
			this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel9, 0, 0);
			this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.RowCount = 3;
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel7.Size = new System.Drawing.Size(662, 216);
			this.tableLayoutPanel7.TabIndex = 0;
			// 
			// configLayoutButton
			// 
			this.configLayoutButton.AutoSize = true;
			this.configLayoutButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.lp.SetLocalization(this.configLayoutButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "ConfigureLayout", "Text", "Configure layout") }));
			this.configLayoutButton.Location = new System.Drawing.Point(3, 189);
			this.configLayoutButton.Name = "configLayoutButton";
			this.configLayoutButton.Size = new System.Drawing.Size(101, 24);
			this.configLayoutButton.TabIndex = 2;
			this.configLayoutButton.Values.Text = "Configure layout";
			this.configLayoutButton.Click += new System.EventHandler(this.configLayoutButton_Click);
			// 
			// nestedFieldsGroupBox
			// 
			this.nestedFieldsGroupBox.AutoSize = true;
			this.nestedFieldsGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
			this.tableLayoutPanel7.SetColumnSpan(this.nestedFieldsGroupBox, 2);
			this.nestedFieldsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nestedFieldsGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.lp.SetLocalization(this.nestedFieldsGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "NestedFields", "Text", "Nested fields") }));
			this.nestedFieldsGroupBox.Location = new System.Drawing.Point(3, 39);
			this.nestedFieldsGroupBox.Name = "nestedFieldsGroupBox";
			// 
			// nestedFieldsGroupBox.Panel
			// 
			this.nestedFieldsGroupBox.Panel.Controls.Add(this.tableLayoutPanel8);
			this.nestedFieldsGroupBox.Size = new System.Drawing.Size(656, 144);
			this.nestedFieldsGroupBox.TabIndex = 1;
			this.nestedFieldsGroupBox.Values.Heading = "Nested fields";
			// 
			// tableLayoutPanel8
			// 
			this.tableLayoutPanel8.AutoSize = true;
			this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel8.ColumnCount = 2;
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel8.Controls.Add(this.addNestedFieldButton, 1, 0);
			this.tableLayoutPanel8.Controls.Add(this.removeNestedFieldButton, 1, 1);
			this.tableLayoutPanel8.Controls.Add(this.nestedFieldsListBox, 0, 0);
			this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel8.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.RowCount = 2;
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel8.Size = new System.Drawing.Size(652, 122);
			this.tableLayoutPanel8.TabIndex = 0;
			// 
			// addNestedFieldButton
			// 
			this.addNestedFieldButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.addNestedFieldButton.AutoSize = true;
			this.addNestedFieldButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.lp.SetLocalization(this.addNestedFieldButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "Add", "Text", "Add") }));
			this.addNestedFieldButton.Location = new System.Drawing.Point(574, 3);
			this.addNestedFieldButton.MinimumSize = new System.Drawing.Size(75, 22);
			this.addNestedFieldButton.Name = "addNestedFieldButton";
			this.addNestedFieldButton.Size = new System.Drawing.Size(75, 24);
			this.addNestedFieldButton.TabIndex = 0;
			this.addNestedFieldButton.Values.Text = "Add";
			this.addNestedFieldButton.Click += new System.EventHandler(this.addNestedFieldButton_Click);
			// 
			// removeNestedFieldButton
			// 
			this.removeNestedFieldButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.removeNestedFieldButton.AutoSize = true;
			this.removeNestedFieldButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.lp.SetLocalization(this.removeNestedFieldButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "Remove", "Text", "Remove") }));
			this.removeNestedFieldButton.Location = new System.Drawing.Point(574, 33);
			this.removeNestedFieldButton.MinimumSize = new System.Drawing.Size(75, 22);
			this.removeNestedFieldButton.Name = "removeNestedFieldButton";
			this.removeNestedFieldButton.Size = new System.Drawing.Size(75, 24);
			this.removeNestedFieldButton.TabIndex = 1;
			this.removeNestedFieldButton.Values.Text = "Remove";
			this.removeNestedFieldButton.Click += new System.EventHandler(this.removeNestedFieldButton_Click);
			// 
			// nestedFieldsListBox
			// 
			this.nestedFieldsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nestedFieldsListBox.FormattingEnabled = true;
			this.nestedFieldsListBox.Location = new System.Drawing.Point(3, 3);
			this.nestedFieldsListBox.Name = "nestedFieldsListBox";
			this.tableLayoutPanel8.SetRowSpan(this.nestedFieldsListBox, 2);
			this.nestedFieldsListBox.Size = new System.Drawing.Size(565, 116);
			this.nestedFieldsListBox.TabIndex = 2;
			// 
			// tableLayoutPanel9
			// 
			this.tableLayoutPanel9.AutoSize = true;
			this.tableLayoutPanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel9.ColumnCount = 3;
			this.tableLayoutPanel7.SetColumnSpan(this.tableLayoutPanel9, 2);
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel9.Controls.Add(this.dataSourceLabel, 0, 0);
			this.tableLayoutPanel9.Controls.Add(this.dataSourceTextBox, 1, 0);
			this.tableLayoutPanel9.Controls.Add(this.dataSourceButton, 2, 0);
			this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel9.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			this.tableLayoutPanel9.RowCount = 1;
			this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel9.Size = new System.Drawing.Size(656, 30);
			this.tableLayoutPanel9.TabIndex = 0;
			// 
			// dataSourceLabel
			// 
			this.dataSourceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.dataSourceLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "DataSource", "Text", "Data source") }));
			this.dataSourceLabel.Location = new System.Drawing.Point(3, 3);
			this.dataSourceLabel.Name = "dataSourceLabel";
			this.dataSourceLabel.Size = new System.Drawing.Size(75, 24);
			this.dataSourceLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.dataSourceLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.dataSourceLabel.TabIndex = 0;
			this.dataSourceLabel.Values.Text = "Data source";
			// 
			// dataSourceTextBox
			// 
			this.dataSourceTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.dataSourceTextBox.Location = new System.Drawing.Point(84, 5);
			this.dataSourceTextBox.Name = "dataSourceTextBox";
			this.dataSourceTextBox.ReadOnly = true;
			this.dataSourceTextBox.Size = new System.Drawing.Size(544, 20);
			this.dataSourceTextBox.TabIndex = 1;
			// 
			// dataSourceButton
			// 
			this.dataSourceButton.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.dataSourceButton.AutoSize = true;
			this.dataSourceButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.dataSourceButton.Location = new System.Drawing.Point(634, 3);
			this.dataSourceButton.Name = "dataSourceButton";
			this.dataSourceButton.Size = new System.Drawing.Size(19, 24);
			this.dataSourceButton.TabIndex = 2;
			this.dataSourceButton.Values.Text = "...";
			this.dataSourceButton.Click += new System.EventHandler(this.dataSourceButton_Click);
			// 
			// displayGroupBox
			// 
			this.displayGroupBox.AutoSize = true;
			this.displayGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
			this.displayGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.displayGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.lp.SetLocalization(this.displayGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "Display", "Text", "Display") }));
			this.displayGroupBox.Location = new System.Drawing.Point(3, 247);
			this.displayGroupBox.Name = "displayGroupBox";
			// 
			// displayGroupBox.Panel
			// 
			this.displayGroupBox.Panel.Controls.Add(this.tableLayoutPanel3);
			this.displayGroupBox.Size = new System.Drawing.Size(666, 221);
			this.displayGroupBox.TabIndex = 1;
			this.displayGroupBox.Values.Heading = "Display";
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.tableCaptionLabel, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.tableCaptionTextBox, 1, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(662, 199);
			this.tableLayoutPanel3.TabIndex = 0;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel4, 2);
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.Controls.Add(this.renderingGroupBox, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.formattingGroupBox, 0, 1);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 29);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 3;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(656, 167);
			this.tableLayoutPanel4.TabIndex = 2;
			// 
			// renderingGroupBox
			// 
			this.renderingGroupBox.AutoSize = true;
			this.renderingGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
			this.tableLayoutPanel4.SetColumnSpan(this.renderingGroupBox, 2);
			this.renderingGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.renderingGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "Rendering", "Text", "Rendering") }));
			this.renderingGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.renderingGroupBox.Location = new System.Drawing.Point(3, 3);
			this.renderingGroupBox.Name = "renderingGroupBox";
			// 
			// renderingGroupBox.Panel
			// 
			this.renderingGroupBox.Panel.Controls.Add(this.tableLayoutPanel5);
			this.renderingGroupBox.Size = new System.Drawing.Size(650, 76);
			this.renderingGroupBox.TabIndex = 0;
			this.renderingGroupBox.Values.Heading = "Rendering";
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel5.ColumnCount = 2;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel5.Controls.Add(this.showTableCaptionCheckBox, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.showRepeatTextCheckBox, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this.showSingleFactCheckBox, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this.dimensionOnEveryPageCheckBox, 1, 1);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 3;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(646, 54);
			this.tableLayoutPanel5.TabIndex = 0;
			// 
			// showTableCaptionCheckBox
			// 
			this.showTableCaptionCheckBox.Checked = true;
			this.showTableCaptionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showTableCaptionCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.showTableCaptionCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "SaveTableWizard", "Text", "Save table wizard") }));
			this.showTableCaptionCheckBox.Location = new System.Drawing.Point(3, 3);
			this.showTableCaptionCheckBox.Name = "showTableCaptionCheckBox";
			this.showTableCaptionCheckBox.Size = new System.Drawing.Size(118, 20);
			this.showTableCaptionCheckBox.TabIndex = 0;
			this.showTableCaptionCheckBox.Values.Text = "Save table wizard";
			// 
			// showRepeatTextCheckBox
			// 
			this.showRepeatTextCheckBox.Checked = true;
			this.showRepeatTextCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showRepeatTextCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.showRepeatTextCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "ShowRepeatText", "Text", "Show repeat text") }));
			this.showRepeatTextCheckBox.Location = new System.Drawing.Point(127, 3);
			this.showRepeatTextCheckBox.Name = "showRepeatTextCheckBox";
			this.showRepeatTextCheckBox.Size = new System.Drawing.Size(516, 20);
			this.showRepeatTextCheckBox.TabIndex = 1;
			this.showRepeatTextCheckBox.Values.Text = "Show repeat text";
			// 
			// showSingleFactCheckBox
			// 
			this.showSingleFactCheckBox.Checked = true;
			this.showSingleFactCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showSingleFactCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.showSingleFactCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "ShowSingleFact", "Text", "Show single fact") }));
			this.showSingleFactCheckBox.Location = new System.Drawing.Point(3, 29);
			this.showSingleFactCheckBox.Name = "showSingleFactCheckBox";
			this.showSingleFactCheckBox.Size = new System.Drawing.Size(118, 20);
			this.showSingleFactCheckBox.TabIndex = 2;
			this.showSingleFactCheckBox.Values.Text = "Show single fact";
			// 
			// dimensionOnEveryPageCheckBox
			// 
			this.dimensionOnEveryPageCheckBox.Checked = true;
			this.dimensionOnEveryPageCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.dimensionOnEveryPageCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dimensionOnEveryPageCheckBox.Location = new System.Drawing.Point(127, 29);
			this.lp.SetLocalization(this.dimensionOnEveryPageCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "DimensionOnEveryPage", "Text", "Dimension on every page") }));
			this.dimensionOnEveryPageCheckBox.Name = "dimensionOnEveryPageCheckBox";
			this.dimensionOnEveryPageCheckBox.Size = new System.Drawing.Size(516, 20);
			this.dimensionOnEveryPageCheckBox.TabIndex = 3;
			this.dimensionOnEveryPageCheckBox.Values.Text = "Dimension on every page";
			// 
			// formattingGroupBox
			// 
			this.formattingGroupBox.AutoSize = true;
			this.formattingGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
			this.tableLayoutPanel4.SetColumnSpan(this.formattingGroupBox, 2);
			this.formattingGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.formattingGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "Formatting", "Text", "Formatting") }));
			this.formattingGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.formattingGroupBox.Location = new System.Drawing.Point(3, 85);
			this.formattingGroupBox.Name = "formattingGroupBox";
			// 
			// formattingGroupBox.Panel
			// 
			this.formattingGroupBox.Panel.Controls.Add(this.tableLayoutPanel6);
			this.formattingGroupBox.Size = new System.Drawing.Size(650, 77);
			this.formattingGroupBox.TabIndex = 1;
			this.formattingGroupBox.Values.Heading = "Formatting";
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.AutoSize = true;
			this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel6.ColumnCount = 4;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.Controls.Add(this.autoColumnWidthcheckBox, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.autoRowHeightModeLabel, 0, 1);
			this.tableLayoutPanel6.Controls.Add(this.rowHeightLabel, 1, 0);
			this.tableLayoutPanel6.Controls.Add(this.autoRowHeightModeComboBox, 1, 1);
			this.tableLayoutPanel6.Controls.Add(this.rowHeightNumericUpDown, 2, 0);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 3;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.Size = new System.Drawing.Size(646, 55);
			this.tableLayoutPanel6.TabIndex = 0;
			// 
			// autoColumnWidthcheckBox
			// 
			this.autoColumnWidthcheckBox.Checked = true;
			this.autoColumnWidthcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.autoColumnWidthcheckBox.Location = new System.Drawing.Point(3, 3);
			this.lp.SetLocalization(this.autoColumnWidthcheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "AutoColumnWidth", "Text", "Auto column width") }));
			this.autoColumnWidthcheckBox.Name = "autoColumnWidthcheckBox";
			this.autoColumnWidthcheckBox.Size = new System.Drawing.Size(128, 20);
			this.autoColumnWidthcheckBox.TabIndex = 0;
			this.autoColumnWidthcheckBox.Values.Text = "Auto column width";
			// 
			// autoRowHeightModeLabel
			// 
			this.autoRowHeightModeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.autoRowHeightModeLabel.Location = new System.Drawing.Point(3, 29);
			this.lp.SetLocalization(this.autoRowHeightModeLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "AutoRowHeightMode", "Text", "Auto row height mode") }));
			this.autoRowHeightModeLabel.Name = "autoRowHeightModeLabel";
			this.autoRowHeightModeLabel.Size = new System.Drawing.Size(134, 21);
			this.autoRowHeightModeLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.autoRowHeightModeLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.autoRowHeightModeLabel.TabIndex = 1;
			this.autoRowHeightModeLabel.Values.Text = "Auto row height mode";
			// 
			// rowHeightLabel
			// 
			this.rowHeightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rowHeightLabel.Location = new System.Drawing.Point(143, 3);
			this.rowHeightLabel.Name = "rowHeightLabel";
			this.rowHeightLabel.Size = new System.Drawing.Size(72, 20);
			this.rowHeightLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.rowHeightLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.rowHeightLabel.TabIndex = 3;
			this.rowHeightLabel.Values.Text = "Row height";
			// 
			// autoRowHeightModeComboBox
			// 
			this.tableLayoutPanel6.SetColumnSpan(this.autoRowHeightModeComboBox, 2);
			this.autoRowHeightModeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.autoRowHeightModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.autoRowHeightModeComboBox.DropDownWidth = 144;
			this.autoRowHeightModeComboBox.FormattingEnabled = true;
			this.autoRowHeightModeComboBox.Location = new System.Drawing.Point(143, 29);
			this.autoRowHeightModeComboBox.Name = "autoRowHeightModeComboBox";
			this.autoRowHeightModeComboBox.Size = new System.Drawing.Size(144, 21);
			this.autoRowHeightModeComboBox.TabIndex = 2;
			// 
			// rowHeightNumericUpDown
			// 
			this.rowHeightNumericUpDown.AutoSize = true;
			this.rowHeightNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rowHeightNumericUpDown.Location = new System.Drawing.Point(221, 3);
			this.rowHeightNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.rowHeightNumericUpDown.Name = "rowHeightNumericUpDown";
			this.rowHeightNumericUpDown.Size = new System.Drawing.Size(66, 20);
			this.rowHeightNumericUpDown.TabIndex = 4;
			this.rowHeightNumericUpDown.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
			// 
			// tableCaptionLabel
			// 
			this.tableCaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableCaptionLabel.Location = new System.Drawing.Point(3, 3);
			this.tableCaptionLabel.Name = "tableCaptionLabel";
			this.tableCaptionLabel.Size = new System.Drawing.Size(84, 20);
			this.tableCaptionLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.tableCaptionLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.tableCaptionLabel.TabIndex = 0;
			this.tableCaptionLabel.Values.Text = "Table caption";
			// 
			// tableCaptionTextBox
			// 
			this.tableCaptionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tableCaptionTextBox.Location = new System.Drawing.Point(93, 3);
			this.tableCaptionTextBox.Name = "tableCaptionTextBox";
			this.tableCaptionTextBox.Size = new System.Drawing.Size(566, 20);
			this.tableCaptionTextBox.TabIndex = 1;
			this.tableCaptionTextBox.Text = "Pivot table";
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripButton,
            this.toolStripSeparator1,
            this.previewTemplateToolStripButton,
            this.previewDocumentToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(3, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip1.Size = new System.Drawing.Size(78, 25);
			this.toolStrip1.TabIndex = 0;
			// 
			// saveToolStripButton
			// 
			this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveToolStripButton.Image = global::GarteTo.Reporting.Properties.Resources.Save;
			this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.saveToolStripButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "SaveTableWizard", "ToolTipText", "Save table wizard") }));
			this.saveToolStripButton.Name = "saveToolStripButton";
			this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.saveToolStripButton.Text = "Save";
			this.saveToolStripButton.ToolTipText = "Save table wizard";
			this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// previewTemplateToolStripButton
			// 
			this.previewTemplateToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.previewTemplateToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("previewTemplateToolStripButton.Image")));
			this.previewTemplateToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.previewTemplateToolStripButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "Previewtemplate", "ToolTipText", "Preview template") }));
			this.previewTemplateToolStripButton.Name = "previewTemplateToolStripButton";
			this.previewTemplateToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.previewTemplateToolStripButton.Text = "Preview template";
			this.previewTemplateToolStripButton.ToolTipText = "Preview template";
			this.previewTemplateToolStripButton.Click += new System.EventHandler(this.previewTemplateToolStripButton_Click);
			// 
			// previewDocumentToolStripButton
			// 
			this.previewDocumentToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.previewDocumentToolStripButton.Image = global::GarteTo.Reporting.Properties.Resources.PreviewReport;
			this.previewDocumentToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.previewDocumentToolStripButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "PreviewDocument", "ToolTipText", "Preview document") }));
			this.previewDocumentToolStripButton.Name = "previewDocumentToolStripButton";
			this.previewDocumentToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.previewDocumentToolStripButton.Text = "Preview document";
			this.previewDocumentToolStripButton.ToolTipText = "Preview document";
			this.previewDocumentToolStripButton.Click += new System.EventHandler(this.previewDocumentToolStripButton_Click);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.FileName = "Wizard";
			this.saveFileDialog.Filter = "Wizard files (*.rsw)|*.rsw";
			this.saveFileDialog.Title = "Save Wizard file";
			this.saveFileDialog.FilterIndex = 1;
			this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FileOk);
			// 
			// lp
			// 
			this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			// 
			// ModernPivotTableWizardForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(692, 566);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "PivotTableWizard", "Text", "Pivot table wizard") }));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(697, 520);
			this.Name = "ModernPivotTableWizardForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pivot Table Wizard";
			this.Load += new System.EventHandler(this.PivotTableWizardForm_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabPage1)).EndInit();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabPage2)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.layoutGroupBox.Panel.ResumeLayout(false);
			this.layoutGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutGroupBox)).EndInit();
			this.layoutGroupBox.ResumeLayout(false);
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.nestedFieldsGroupBox.Panel.ResumeLayout(false);
			this.nestedFieldsGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nestedFieldsGroupBox)).EndInit();
			this.nestedFieldsGroupBox.ResumeLayout(false);
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel8.PerformLayout();
			this.tableLayoutPanel9.ResumeLayout(false);
			this.tableLayoutPanel9.PerformLayout();
			this.displayGroupBox.Panel.ResumeLayout(false);
			this.displayGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.displayGroupBox)).EndInit();
			this.displayGroupBox.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.renderingGroupBox.Panel.ResumeLayout(false);
			this.renderingGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.renderingGroupBox)).EndInit();
			this.renderingGroupBox.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.formattingGroupBox.Panel.ResumeLayout(false);
			this.formattingGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.formattingGroupBox)).EndInit();
			this.formattingGroupBox.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.autoRowHeightModeComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rowHeightNumericUpDown)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private ComponentFactory.Krypton.Toolkit.KryptonButton okButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton saveButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton previewTemplateButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton previewDocumentButton;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton saveToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton previewTemplateToolStripButton;
		private System.Windows.Forms.ToolStripButton previewDocumentToolStripButton;
		private ComponentFactory.Krypton.Navigator.KryptonNavigator tabControl1;
		private ComponentFactory.Krypton.Navigator.KryptonPage tabPage1;
		private ComponentFactory.Krypton.Navigator.KryptonPage tabPage2;
		private ModernCommonWizardControl commonWizardControl;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox layoutGroupBox;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox displayGroupBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox renderingGroupBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox formattingGroupBox;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel tableCaptionLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox tableCaptionTextBox;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showTableCaptionCheckBox;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showRepeatTextCheckBox;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showSingleFactCheckBox;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox dimensionOnEveryPageCheckBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox autoColumnWidthcheckBox;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel autoRowHeightModeLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox autoRowHeightModeComboBox;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel rowHeightLabel;
		private System.Windows.Forms.NumericUpDown rowHeightNumericUpDown;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
		private ComponentFactory.Krypton.Toolkit.KryptonButton configLayoutButton;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox nestedFieldsGroupBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
		private ComponentFactory.Krypton.Toolkit.KryptonButton addNestedFieldButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton removeNestedFieldButton;
		private ComponentFactory.Krypton.Toolkit.KryptonListBox nestedFieldsListBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel dataSourceLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox dataSourceTextBox;
		private ComponentFactory.Krypton.Toolkit.KryptonButton dataSourceButton;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private Framework.Localization.LocalizationProvider lp;
	}
}
