/*
 * Provides a user control for editing a TextFormat. A list of seven format kinds on the left
 * decides which Krypton navigator page is shown, and each page holds the settings for that kind.
 * Assigning the TextFormat property pushes a format into every page's controls and selects the
 * matching list entry. Reading it builds a new TextFormat from the controls of the selected kind
 * only. Nearly every change handler goes through UpdateControls, which enables or disables the
 * manual-settings panels and re-renders the sample label.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.ComponentModel;
using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Text;
using GarteTo.Framework.Resources;
using GarteTo.Framework.Localization;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;

namespace GarteTo.Reporting.Windows.Forms.FrameworkForms
{
	/// <summary>
	/// Form-designer-built editor whose whole state lives in its child controls; no TextFormat
	/// instance is stored between calls.
	/// </summary>
	[ToolboxItem(false)]
	
    [ExcludeDocumentationAttribute]
	public class ModernFormatEditorControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The entry order is the index contract used by SelectFormatPage, MakeTextFormat,
		/// UpdateSample and SetFormatStyle: General, Number, Currency, Date, Time, Percentage,
		/// Custom. Reordering the items means updating all four switches.
		/// </summary>
		private ComponentFactory.Krypton.Toolkit.KryptonListBox formatsListBox;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox formatGroupBox;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox exampleGroupBox;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox propertiesGroupBox;
		private ComponentFactory.Krypton.Navigator.KryptonPage generalTabPage;
		private ComponentFactory.Krypton.Navigator.KryptonPage numberTabPage;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox numberThousandSeparatorCheckBox;
		private ModernAdvancedLabel numeralDecimalPlacecLabel;
		private ModernAdvancedLabel generalLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox numberUseLocalSettingCheckBox;
		/// <summary>
		/// Pages are added in a different order than the list entries (currency before number, time
		/// before date), so SetFormatStyle selects pages by reference rather than by index.
		/// </summary>
		private ComponentFactory.Krypton.Navigator.KryptonNavigator formatTabControl;
		private System.Windows.Forms.Panel numberPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox numberThousandSeparatorTextBox;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox numberDecimalSeparatorTextBox;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox currencyUseLocalSettingCheckBox;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox currencyDecimalSeparatorTextBox;
		private ModernAdvancedLabel currencyDecimalSeparatorLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox currencyThousandSeparatorTextBox;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox currencyThousandSeparatorCheckBox;
		private ModernAdvancedLabel currencyDecimalPlacesLabel;
		private ModernAdvancedLabel currencySymbolLabel;
		private System.Windows.Forms.Panel currencyPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonListBox dateListBox;
		private ComponentFactory.Krypton.Navigator.KryptonPage currencyTabPage;
		private ComponentFactory.Krypton.Navigator.KryptonPage dateTabPage;
		private ComponentFactory.Krypton.Navigator.KryptonPage timeTabPage;
		private ComponentFactory.Krypton.Navigator.KryptonPage percentageTabPage;
		private ComponentFactory.Krypton.Navigator.KryptonPage customTabPage;
		private ModernAdvancedLabel sampleLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonListBox timeListBox;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox percentageDecimalSeparatorTextBox;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox currencySymbolComboBox;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox percentageUseLocalSettingsCheckBox;
		private ModernAdvancedLabel percentageDecimalSeparatorLabel;
		private ModernAdvancedLabel percentageDecimalPlacesLabel;
		private System.Windows.Forms.Panel percentagePanel;
		private ComponentFactory.Krypton.Toolkit.KryptonListBox customFormatMaskListBox;
		private ModernAdvancedLabel positivePatternLabel;
		private ModernAdvancedLabel negativePatternLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox numberNegativePatternComboBox;
		private ModernAdvancedLabel numberNegativePatternLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox currencyNegativePatternComboBox;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox currencyPositivePatternComboBox;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox percentNegativePatternComboBox;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox percentPositivePatternComboBox;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox formatMaskTextBox;
		private ModernAdvancedLabel customFormatMaskLabel;
		private ModernAdvancedLabel numberDecimalSeparatorLabel;
		private ModernAdvancedLabel percentPositiveLabel;
		private ModernAdvancedLabel percentNegativePatternLabel;
		/// <summary>
		/// Receives a binding collection for each control in InitializeComponent; OnLoad then calls
		/// Localize on it.
		/// </summary>
		private LocalizationProvider lp;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.NumericUpDown numberDecimalPlacesNumericUpDown;
		private System.Windows.Forms.NumericUpDown percentageDecimalPlacesNumericUpDown;
		private System.Windows.Forms.NumericUpDown currencyDecimalPlacesNumericUpDown;
		private System.ComponentModel.IContainer components;

		public ModernFormatEditorControl()
		{
			InitializeComponent();

			// The designer filled the list with fixed English names; they are replaced with
			// strings from Language.CurrentLanguage, keeping the same seven positions.
			this.formatsListBox.Items.Clear( );
			this.formatsListBox.Items.Add( Language.CurrentLanguage.GetString( "Framework.Text.Design.FormatEditorControl", "General", "General" ) );
			this.formatsListBox.Items.Add( Language.CurrentLanguage.GetString( "Framework.Text.Design.FormatEditorControl", "Number", "Number" ) );
			this.formatsListBox.Items.Add( Language.CurrentLanguage.GetString( "Framework.Text.Design.FormatEditorControl", "Currency", "Currency" ) );
			this.formatsListBox.Items.Add( Language.CurrentLanguage.GetString( "Framework.Text.Design.FormatEditorControl", "Date", "Date" ) );
			this.formatsListBox.Items.Add( Language.CurrentLanguage.GetString( "Framework.Text.Design.FormatEditorControl", "Time", "Time" ) );
			this.formatsListBox.Items.Add( Language.CurrentLanguage.GetString( "Framework.Text.Design.FormatEditorControl", "Percentage", "Percentage" ) );
			this.formatsListBox.Items.Add( Language.CurrentLanguage.GetString( "Framework.Text.Design.FormatEditorControl", "Custom", "Custom" ) );

			// Together with the 1x1 ItemMinimumSize set in InitializeComponent, this squeezes each
			// tab header to one pixel, so pages change through the format list rather than the tab
			// strip.
			this.formatTabControl.Bar.ItemMaximumSize = new System.Drawing.Size(1, 1);
		}

		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code generated by the Windows.Forms Designer

		/// <summary>
		/// Метод для поддержки Windows Forms Designer - не изменяйте
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.formatsListBox = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			this.formatGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.exampleGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.propertiesGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.formatTabControl = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
			this.generalTabPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.currencyTabPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.currencyUseLocalSettingCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.currencyPanel = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.currencyNegativePatternComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.currencyPositivePatternComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.currencySymbolComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.currencyThousandSeparatorCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.currencyThousandSeparatorTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.currencyDecimalSeparatorTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.currencyDecimalPlacesNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.numberTabPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.numberUseLocalSettingCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.numberPanel = new System.Windows.Forms.Panel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.numberNegativePatternComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.numberDecimalSeparatorTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.numberThousandSeparatorTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.numberThousandSeparatorCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.numberDecimalPlacesNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.percentageTabPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.percentageUseLocalSettingsCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.percentagePanel = new System.Windows.Forms.Panel();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.percentNegativePatternComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.percentageDecimalSeparatorTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.percentPositivePatternComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.percentageDecimalPlacesNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.timeTabPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.timeListBox = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			this.dateTabPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.dateListBox = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			this.customTabPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.customFormatMaskListBox = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			this.formatMaskTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.sampleLabel = new ModernAdvancedLabel();
			this.generalLabel = new ModernAdvancedLabel();
			this.negativePatternLabel = new ModernAdvancedLabel();
			this.positivePatternLabel = new ModernAdvancedLabel();
			this.currencySymbolLabel = new ModernAdvancedLabel();
			this.currencyDecimalSeparatorLabel = new ModernAdvancedLabel();
			this.currencyDecimalPlacesLabel = new ModernAdvancedLabel();
			this.numeralDecimalPlacecLabel = new ModernAdvancedLabel();
			this.numberNegativePatternLabel = new ModernAdvancedLabel();
			this.numberDecimalSeparatorLabel = new ModernAdvancedLabel();
			this.percentageDecimalPlacesLabel = new ModernAdvancedLabel();
			this.percentNegativePatternLabel = new ModernAdvancedLabel();
			this.percentPositiveLabel = new ModernAdvancedLabel();
			this.percentageDecimalSeparatorLabel = new ModernAdvancedLabel();
			this.customFormatMaskLabel = new ModernAdvancedLabel();
			((System.ComponentModel.ISupportInitialize)(this.formatGroupBox)).BeginInit();
			this.formatGroupBox.Panel.SuspendLayout();
			this.formatGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.exampleGroupBox)).BeginInit();
			this.exampleGroupBox.Panel.SuspendLayout();
			this.exampleGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.propertiesGroupBox)).BeginInit();
			this.propertiesGroupBox.Panel.SuspendLayout();
			this.propertiesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.formatTabControl)).BeginInit();
			this.formatTabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.generalTabPage)).BeginInit();
			this.generalTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.currencyTabPage)).BeginInit();
			this.currencyTabPage.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.currencyPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.currencyNegativePatternComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.currencyPositivePatternComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.currencySymbolComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.currencyDecimalPlacesNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numberTabPage)).BeginInit();
			this.numberTabPage.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.numberPanel.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numberNegativePatternComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numberDecimalPlacesNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.percentageTabPage)).BeginInit();
			this.percentageTabPage.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.percentagePanel.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.percentNegativePatternComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.percentPositivePatternComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.percentageDecimalPlacesNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeTabPage)).BeginInit();
			this.timeTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateTabPage)).BeginInit();
			this.dateTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.customTabPage)).BeginInit();
			this.customTabPage.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// formatsListBox
			// 
			this.formatsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.formatsListBox.Items.AddRange(new object[] {
            "General",
            "Number",
            "Currency",
            "Date",
            "Time",
            "Percentage",
            "Custom"});
			this.lp.SetLocalization( this.formatsListBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.formatsListBox.Location = new System.Drawing.Point(0, 0);
			this.formatsListBox.Name = "formatsListBox";
			this.formatsListBox.Size = new System.Drawing.Size(196, 378);
			this.formatsListBox.TabIndex = 0;
			this.formatsListBox.SelectedIndexChanged += new System.EventHandler(this.formatsListBox_SelectedIndexChanged);
			// 
			// formatGroupBox
			// 
			this.formatGroupBox.AutoSize = true;
			this.formatGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.formatGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.formatGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
			this.lp.SetLocalization( this.formatGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "Formats", "Text", "Formats")} ) );
			this.formatGroupBox.Location = new System.Drawing.Point(0, 0);
			this.formatGroupBox.Name = "formatGroupBox";
			// 
			// formatGroupBox.Panel
			// 
			this.formatGroupBox.Panel.Controls.Add(this.formatsListBox);
			this.lp.SetLocalization( this.formatGroupBox.Panel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.formatGroupBox.Size = new System.Drawing.Size(200, 400);
			this.formatGroupBox.TabIndex = 0;
			this.formatGroupBox.Values.Heading = "Formats";
			// 
			// exampleGroupBox
			// 
			this.exampleGroupBox.AutoSize = true;
			this.exampleGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.exampleGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.exampleGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
			this.lp.SetLocalization( this.exampleGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "Sample", "Text", "Sample")} ) );
			this.exampleGroupBox.Location = new System.Drawing.Point(3, 3);
			this.exampleGroupBox.Name = "exampleGroupBox";
			// 
			// exampleGroupBox.Panel
			// 
			this.exampleGroupBox.Panel.Controls.Add(this.sampleLabel);
			this.lp.SetLocalization( this.exampleGroupBox.Panel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.exampleGroupBox.Size = new System.Drawing.Size(390, 46);
			this.exampleGroupBox.TabIndex = 0;
			this.exampleGroupBox.Values.Heading = "Sample";
			// 
			// propertiesGroupBox
			// 
			this.propertiesGroupBox.AutoSize = true;
			this.propertiesGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.propertiesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertiesGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
			this.lp.SetLocalization( this.propertiesGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "Properties", "Text", "Properties")} ) );
			this.propertiesGroupBox.Location = new System.Drawing.Point(3, 55);
			this.propertiesGroupBox.Name = "propertiesGroupBox";
			// 
			// propertiesGroupBox.Panel
			// 
			this.propertiesGroupBox.Panel.Controls.Add(this.formatTabControl);
			this.lp.SetLocalization( this.propertiesGroupBox.Panel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.propertiesGroupBox.Size = new System.Drawing.Size(390, 342);
			this.propertiesGroupBox.TabIndex = 1;
			this.propertiesGroupBox.Values.Heading = "Properties";
			// 
			// formatTabControl
			// 
			this.formatTabControl.AutoSize = true;
			this.formatTabControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.formatTabControl.Bar.BarMapImage = ComponentFactory.Krypton.Navigator.MapKryptonPageImage.Small;
			this.formatTabControl.Bar.BarMapText = ComponentFactory.Krypton.Navigator.MapKryptonPageText.Text;
			this.formatTabControl.Bar.BarMinimumHeight = 0;
			this.formatTabControl.Bar.BarMultiline = ComponentFactory.Krypton.Navigator.BarMultiline.Shrinkline;
			this.formatTabControl.Bar.ItemMinimumSize = new System.Drawing.Size(1, 1);
			this.formatTabControl.Bar.ItemSizing = ComponentFactory.Krypton.Navigator.BarItemSizing.SameWidthAndHeight;
			this.formatTabControl.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SquareEqualSmall;
			this.formatTabControl.Button.CloseButtonAction = ComponentFactory.Krypton.Navigator.CloseButtonAction.None;
			this.formatTabControl.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.formatTabControl.Button.ContextButtonAction = ComponentFactory.Krypton.Navigator.ContextButtonAction.None;
			this.formatTabControl.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.formatTabControl.Button.NextButtonAction = ComponentFactory.Krypton.Navigator.DirectionButtonAction.None;
			this.formatTabControl.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.formatTabControl.Button.PreviousButtonAction = ComponentFactory.Krypton.Navigator.DirectionButtonAction.None;
			this.formatTabControl.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.formatTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.formatTabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lp.SetLocalization( this.formatTabControl, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.formatTabControl.Location = new System.Drawing.Point(0, 0);
			this.formatTabControl.Name = "formatTabControl";
			// 
			// formatTabControl.Pages
			// 
			this.formatTabControl.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.generalTabPage,
            this.currencyTabPage,
            this.numberTabPage,
            this.percentageTabPage,
            this.timeTabPage,
            this.dateTabPage,
            this.customTabPage});
			this.formatTabControl.SelectedIndex = 1;
			this.formatTabControl.Size = new System.Drawing.Size(386, 320);
			this.formatTabControl.TabIndex = 0;
			this.formatTabControl.SelectedPageChanged += new System.EventHandler(this.formatTabControl_SelectedIndexChanged);
			// 
			// generalTabPage
			// 
			this.generalTabPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.generalTabPage.Controls.Add(this.generalLabel);
			this.generalTabPage.Flags = 65534;
			this.generalTabPage.LastVisibleSet = true;
			this.lp.SetLocalization( this.generalTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.generalTabPage.MinimumSize = new System.Drawing.Size(50, 50);
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.Size = new System.Drawing.Size(384, 317);
			this.generalTabPage.ToolTipTitle = "Page ToolTip";
			this.generalTabPage.UniqueName = "47678BDBFAFE4CC26481DA45B739FA35";
			// 
			// currencyTabPage
			// 
			this.currencyTabPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.currencyTabPage.Controls.Add(this.tableLayoutPanel2);
			this.currencyTabPage.Flags = 65534;
			this.currencyTabPage.LastVisibleSet = true;
			this.lp.SetLocalization( this.currencyTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.currencyTabPage.MinimumSize = new System.Drawing.Size(50, 50);
			this.currencyTabPage.Name = "currencyTabPage";
			this.currencyTabPage.Size = new System.Drawing.Size(384, 317);
			this.currencyTabPage.ToolTipTitle = "Page ToolTip";
			this.currencyTabPage.UniqueName = "6B8E342D0F87458205B8EBD844471255";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.currencyUseLocalSettingCheckBox, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.currencyPanel, 0, 1);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.tableLayoutPanel2, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 2;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(384, 317);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// currencyUseLocalSettingCheckBox
			// 
			this.lp.SetLocalization( this.currencyUseLocalSettingCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "UseLocalSettings", "Text", "Use local settings")} ) );
			this.currencyUseLocalSettingCheckBox.Location = new System.Drawing.Point(3, 3);
			this.currencyUseLocalSettingCheckBox.Name = "currencyUseLocalSettingCheckBox";
			this.currencyUseLocalSettingCheckBox.Size = new System.Drawing.Size(118, 20);
			this.currencyUseLocalSettingCheckBox.TabIndex = 0;
			this.currencyUseLocalSettingCheckBox.Values.Text = "Use local settings";
			this.currencyUseLocalSettingCheckBox.CheckedChanged += new System.EventHandler(this.currencyUseLocalSettingCheckBox_CheckedChanged);
			// 
			// currencyPanel
			// 
			this.currencyPanel.Controls.Add(this.tableLayoutPanel1);
			this.currencyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.currencyPanel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.currencyPanel.Location = new System.Drawing.Point(3, 29);
			this.currencyPanel.Name = "currencyPanel";
			this.currencyPanel.Size = new System.Drawing.Size(378, 285);
			this.currencyPanel.TabIndex = 14;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.negativePatternLabel, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.currencyNegativePatternComboBox, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.positivePatternLabel, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.currencyPositivePatternComboBox, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.currencySymbolLabel, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.currencySymbolComboBox, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.currencyThousandSeparatorCheckBox, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.currencyThousandSeparatorTextBox, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.currencyDecimalSeparatorLabel, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.currencyDecimalSeparatorTextBox, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.currencyDecimalPlacesLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.currencyDecimalPlacesNumericUpDown, 1, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 8;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(378, 285);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// currencyNegativePatternComboBox
			// 
			this.currencyNegativePatternComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.currencyNegativePatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.currencyNegativePatternComboBox.DropDownWidth = 56;
			this.currencyNegativePatternComboBox.Items.AddRange(new object[] {
            "($n)",
            "-$n",
            "$-n",
            "$n-",
            "(n$)",
            "-n$",
            "n-$",
            "n$-",
            "-n $",
            "-$ n",
            "n $-",
            "$ n-",
            "$ -n",
            "n- $",
            "($ n)",
            "(n $)"});
			this.lp.SetLocalization( this.currencyNegativePatternComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.currencyNegativePatternComboBox.Location = new System.Drawing.Point(146, 135);
			this.currencyNegativePatternComboBox.Name = "currencyNegativePatternComboBox";
			this.currencyNegativePatternComboBox.Size = new System.Drawing.Size(229, 21);
			this.currencyNegativePatternComboBox.TabIndex = 11;
			this.currencyNegativePatternComboBox.SelectedIndexChanged += new System.EventHandler(this.negativePatternComboBox_SelectedIndexChanged);
			// 
			// currencyPositivePatternComboBox
			// 
			this.currencyPositivePatternComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.currencyPositivePatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.currencyPositivePatternComboBox.DropDownWidth = 56;
			this.currencyPositivePatternComboBox.Items.AddRange(new object[] {
            "$n",
            "n$",
            "$ n",
            "n $"});
			this.lp.SetLocalization( this.currencyPositivePatternComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.currencyPositivePatternComboBox.Location = new System.Drawing.Point(146, 108);
			this.currencyPositivePatternComboBox.Name = "currencyPositivePatternComboBox";
			this.currencyPositivePatternComboBox.Size = new System.Drawing.Size(229, 21);
			this.currencyPositivePatternComboBox.TabIndex = 9;
			this.currencyPositivePatternComboBox.SelectedIndexChanged += new System.EventHandler(this.positivePatternComboBox_SelectedIndexChanged);
			// 
			// currencySymbolComboBox
			// 
			this.currencySymbolComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.currencySymbolComboBox.DropDownWidth = 56;
			this.currencySymbolComboBox.Items.AddRange(new object[] {
            "$",
            "€"});
			this.lp.SetLocalization( this.currencySymbolComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.currencySymbolComboBox.Location = new System.Drawing.Point(146, 81);
			this.currencySymbolComboBox.Name = "currencySymbolComboBox";
			this.currencySymbolComboBox.Size = new System.Drawing.Size(229, 21);
			this.currencySymbolComboBox.TabIndex = 7;
			this.currencySymbolComboBox.Text = "$";
			this.currencySymbolComboBox.SelectedIndexChanged += new System.EventHandler(this.currencySymbolComboBox_SelectedIndexChanged);
			this.currencySymbolComboBox.TextChanged += new System.EventHandler(this.currencySymbolComboBox_TextChanged);
			// 
			// currencyThousandSeparatorCheckBox
			// 
			this.currencyThousandSeparatorCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.currencyThousandSeparatorCheckBox.Checked = true;
			this.currencyThousandSeparatorCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.lp.SetLocalization( this.currencyThousandSeparatorCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "ThousandsSeparator", "Text", "Thousands separator")} ) );
			this.currencyThousandSeparatorCheckBox.Location = new System.Drawing.Point(3, 55);
			this.currencyThousandSeparatorCheckBox.Name = "currencyThousandSeparatorCheckBox";
			this.currencyThousandSeparatorCheckBox.Size = new System.Drawing.Size(137, 20);
			this.currencyThousandSeparatorCheckBox.TabIndex = 4;
			this.currencyThousandSeparatorCheckBox.Values.Text = "Thousands separator";
			this.currencyThousandSeparatorCheckBox.CheckedChanged += new System.EventHandler(this.currencyThousandSeparatorCheckBox_CheckedChanged);
			// 
			// currencyThousandSeparatorTextBox
			// 
			this.currencyThousandSeparatorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.currencyThousandSeparatorTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.currencyThousandSeparatorTextBox.Location = new System.Drawing.Point(146, 55);
			this.currencyThousandSeparatorTextBox.Name = "currencyThousandSeparatorTextBox";
			this.currencyThousandSeparatorTextBox.Size = new System.Drawing.Size(229, 20);
			this.currencyThousandSeparatorTextBox.TabIndex = 5;
			this.currencyThousandSeparatorTextBox.TextChanged += new System.EventHandler(this.currencyThousandSeparatorTextBox_TextChanged);
			// 
			// currencyDecimalSeparatorTextBox
			// 
			this.currencyDecimalSeparatorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.currencyDecimalSeparatorTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.currencyDecimalSeparatorTextBox.Location = new System.Drawing.Point(146, 29);
			this.currencyDecimalSeparatorTextBox.Name = "currencyDecimalSeparatorTextBox";
			this.currencyDecimalSeparatorTextBox.Size = new System.Drawing.Size(229, 20);
			this.currencyDecimalSeparatorTextBox.TabIndex = 3;
			this.currencyDecimalSeparatorTextBox.Text = ".";
			this.currencyDecimalSeparatorTextBox.TextChanged += new System.EventHandler(this.currencyDecimalSeparatorTextBox_TextChanged);
			// 
			// currencyDecimalPlacesNumericUpDown
			// 
			this.currencyDecimalPlacesNumericUpDown.AutoSize = true;
			this.currencyDecimalPlacesNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.currencyDecimalPlacesNumericUpDown, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.currencyDecimalPlacesNumericUpDown.Location = new System.Drawing.Point(146, 3);
			this.currencyDecimalPlacesNumericUpDown.Name = "currencyDecimalPlacesNumericUpDown";
			this.currencyDecimalPlacesNumericUpDown.Size = new System.Drawing.Size(229, 20);
			this.currencyDecimalPlacesNumericUpDown.TabIndex = 12;
			this.currencyDecimalPlacesNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.currencyDecimalPlacesNumericUpDown.ValueChanged += new System.EventHandler(this.numberDecimalPlacesNumericUpDown_ValueChanged);
			// 
			// numberTabPage
			// 
			this.numberTabPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.numberTabPage.Controls.Add(this.tableLayoutPanel3);
			this.numberTabPage.Flags = 65534;
			this.numberTabPage.LastVisibleSet = true;
			this.lp.SetLocalization( this.numberTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.numberTabPage.MinimumSize = new System.Drawing.Size(50, 50);
			this.numberTabPage.Name = "numberTabPage";
			this.numberTabPage.Size = new System.Drawing.Size(384, 317);
			this.numberTabPage.ToolTipTitle = "Page ToolTip";
			this.numberTabPage.UniqueName = "A7B0318866B44CA9B5981ADAD4909364";
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.numberUseLocalSettingCheckBox, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.numberPanel, 0, 1);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.tableLayoutPanel3, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(384, 317);
			this.tableLayoutPanel3.TabIndex = 0;
			// 
			// numberUseLocalSettingCheckBox
			// 
			this.numberUseLocalSettingCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.numberUseLocalSettingCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "UseLocalSettings", "Text", "Use local settings")} ) );
			this.numberUseLocalSettingCheckBox.Location = new System.Drawing.Point(3, 3);
			this.numberUseLocalSettingCheckBox.Name = "numberUseLocalSettingCheckBox";
			this.numberUseLocalSettingCheckBox.Size = new System.Drawing.Size(378, 20);
			this.numberUseLocalSettingCheckBox.TabIndex = 0;
			this.numberUseLocalSettingCheckBox.Values.Text = "Use local settings";
			this.numberUseLocalSettingCheckBox.CheckedChanged += new System.EventHandler(this.numberUseLocalSettingCheckBox_CheckedChanged);
			// 
			// numberPanel
			// 
			this.numberPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.numberPanel.Controls.Add(this.tableLayoutPanel4);
			this.lp.SetLocalization( this.numberPanel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.numberPanel.Location = new System.Drawing.Point(3, 29);
			this.numberPanel.Name = "numberPanel";
			this.numberPanel.Size = new System.Drawing.Size(378, 285);
			this.numberPanel.TabIndex = 7;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Controls.Add(this.numeralDecimalPlacecLabel, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.numberNegativePatternComboBox, 1, 3);
			this.tableLayoutPanel4.Controls.Add(this.numberNegativePatternLabel, 0, 3);
			this.tableLayoutPanel4.Controls.Add(this.numberDecimalSeparatorLabel, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.numberThousandSeparatorTextBox, 1, 2);
			this.tableLayoutPanel4.Controls.Add(this.numberDecimalSeparatorTextBox, 1, 1);
			this.tableLayoutPanel4.Controls.Add(this.numberThousandSeparatorCheckBox, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.numberDecimalPlacesNumericUpDown, 1, 0);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.tableLayoutPanel4, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 5;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(378, 285);
			this.tableLayoutPanel4.TabIndex = 0;
			// 
			// numberNegativePatternComboBox
			// 
			this.numberNegativePatternComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.numberNegativePatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.numberNegativePatternComboBox.DropDownWidth = 56;
			this.numberNegativePatternComboBox.Items.AddRange(new object[] {
            "(n)",
            "-n",
            "- n",
            "n-",
            "n -"});
			this.lp.SetLocalization( this.numberNegativePatternComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.numberNegativePatternComboBox.Location = new System.Drawing.Point(146, 81);
			this.numberNegativePatternComboBox.Name = "numberNegativePatternComboBox";
			this.numberNegativePatternComboBox.Size = new System.Drawing.Size(229, 21);
			this.numberNegativePatternComboBox.TabIndex = 7;
			this.numberNegativePatternComboBox.SelectedIndexChanged += new System.EventHandler(this.numberNegativePatternComboBox_SelectedIndexChanged);
			// 
			// numberDecimalSeparatorTextBox
			// 
			this.numberDecimalSeparatorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.numberDecimalSeparatorTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.numberDecimalSeparatorTextBox.Location = new System.Drawing.Point(146, 29);
			this.numberDecimalSeparatorTextBox.Name = "numberDecimalSeparatorTextBox";
			this.numberDecimalSeparatorTextBox.Size = new System.Drawing.Size(229, 20);
			this.numberDecimalSeparatorTextBox.TabIndex = 3;
			this.numberDecimalSeparatorTextBox.Text = ".";
			this.numberDecimalSeparatorTextBox.TextChanged += new System.EventHandler(this.numberDecimalSeparatorTextBox_TextChanged);
			// 
			// numberThousandSeparatorTextBox
			// 
			this.numberThousandSeparatorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.numberThousandSeparatorTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.numberThousandSeparatorTextBox.Location = new System.Drawing.Point(146, 55);
			this.numberThousandSeparatorTextBox.Name = "numberThousandSeparatorTextBox";
			this.numberThousandSeparatorTextBox.Size = new System.Drawing.Size(229, 20);
			this.numberThousandSeparatorTextBox.TabIndex = 5;
			this.numberThousandSeparatorTextBox.TextChanged += new System.EventHandler(this.numberThousandSeparatorTextBox_TextChanged);
			// 
			// numberThousandSeparatorCheckBox
			// 
			this.numberThousandSeparatorCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.numberThousandSeparatorCheckBox.Checked = true;
			this.numberThousandSeparatorCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.lp.SetLocalization( this.numberThousandSeparatorCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "ThousandsSeparator", "Text", "Thousands separator")} ) );
			this.numberThousandSeparatorCheckBox.Location = new System.Drawing.Point(3, 55);
			this.numberThousandSeparatorCheckBox.Name = "numberThousandSeparatorCheckBox";
			this.numberThousandSeparatorCheckBox.Size = new System.Drawing.Size(137, 20);
			this.numberThousandSeparatorCheckBox.TabIndex = 4;
			this.numberThousandSeparatorCheckBox.Values.Text = "Thousands separator";
			this.numberThousandSeparatorCheckBox.CheckedChanged += new System.EventHandler(this.numberThousandSeparatorCheckBox_CheckedChanged);
			// 
			// numberDecimalPlacesNumericUpDown
			// 
			this.numberDecimalPlacesNumericUpDown.AutoSize = true;
			this.numberDecimalPlacesNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.numberDecimalPlacesNumericUpDown, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.numberDecimalPlacesNumericUpDown.Location = new System.Drawing.Point(146, 3);
			this.numberDecimalPlacesNumericUpDown.Name = "numberDecimalPlacesNumericUpDown";
			this.numberDecimalPlacesNumericUpDown.Size = new System.Drawing.Size(229, 20);
			this.numberDecimalPlacesNumericUpDown.TabIndex = 8;
			this.numberDecimalPlacesNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.numberDecimalPlacesNumericUpDown.ValueChanged += new System.EventHandler(this.numberDecimalPlacesNumericUpDown_ValueChanged);
			// 
			// percentageTabPage
			// 
			this.percentageTabPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.percentageTabPage.Controls.Add(this.tableLayoutPanel5);
			this.percentageTabPage.Flags = 65534;
			this.percentageTabPage.LastVisibleSet = true;
			this.lp.SetLocalization( this.percentageTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.percentageTabPage.MinimumSize = new System.Drawing.Size(50, 50);
			this.percentageTabPage.Name = "percentageTabPage";
			this.percentageTabPage.Size = new System.Drawing.Size(384, 317);
			this.percentageTabPage.ToolTipTitle = "Page ToolTip";
			this.percentageTabPage.UniqueName = "94217580D9F34C3C038B668ABFC63809";
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.ColumnCount = 1;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Controls.Add(this.percentageUseLocalSettingsCheckBox, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.percentagePanel, 0, 1);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.tableLayoutPanel5, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 2;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(384, 317);
			this.tableLayoutPanel5.TabIndex = 0;
			// 
			// percentageUseLocalSettingsCheckBox
			// 
			this.lp.SetLocalization( this.percentageUseLocalSettingsCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "UseLocalSettings", "Text", "Use local settings")} ) );
			this.percentageUseLocalSettingsCheckBox.Location = new System.Drawing.Point(3, 3);
			this.percentageUseLocalSettingsCheckBox.Name = "percentageUseLocalSettingsCheckBox";
			this.percentageUseLocalSettingsCheckBox.Size = new System.Drawing.Size(118, 20);
			this.percentageUseLocalSettingsCheckBox.TabIndex = 0;
			this.percentageUseLocalSettingsCheckBox.Values.Text = "Use local settings";
			this.percentageUseLocalSettingsCheckBox.CheckedChanged += new System.EventHandler(this.percentageUseLocalSettingsCheckBox_CheckedChanged);
			// 
			// percentagePanel
			// 
			this.percentagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.percentagePanel.Controls.Add(this.tableLayoutPanel6);
			this.lp.SetLocalization( this.percentagePanel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.percentagePanel.Location = new System.Drawing.Point(3, 29);
			this.percentagePanel.Name = "percentagePanel";
			this.percentagePanel.Size = new System.Drawing.Size(378, 285);
			this.percentagePanel.TabIndex = 15;
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.AutoSize = true;
			this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel6.ColumnCount = 2;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.Controls.Add(this.percentNegativePatternComboBox, 1, 3);
			this.tableLayoutPanel6.Controls.Add(this.percentageDecimalPlacesLabel, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.percentNegativePatternLabel, 0, 3);
			this.tableLayoutPanel6.Controls.Add(this.percentageDecimalSeparatorTextBox, 1, 1);
			this.tableLayoutPanel6.Controls.Add(this.percentPositiveLabel, 0, 2);
			this.tableLayoutPanel6.Controls.Add(this.percentPositivePatternComboBox, 1, 2);
			this.tableLayoutPanel6.Controls.Add(this.percentageDecimalSeparatorLabel, 0, 1);
			this.tableLayoutPanel6.Controls.Add(this.percentageDecimalPlacesNumericUpDown, 1, 0);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.tableLayoutPanel6, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 5;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.Size = new System.Drawing.Size(378, 285);
			this.tableLayoutPanel6.TabIndex = 0;
			// 
			// percentNegativePatternComboBox
			// 
			this.percentNegativePatternComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.percentNegativePatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.percentNegativePatternComboBox.DropDownWidth = 56;
			this.percentNegativePatternComboBox.Items.AddRange(new object[] {
            "-n %",
            "-n%",
            "-%n"});
			this.lp.SetLocalization( this.percentNegativePatternComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.percentNegativePatternComboBox.Location = new System.Drawing.Point(118, 82);
			this.percentNegativePatternComboBox.Name = "percentNegativePatternComboBox";
			this.percentNegativePatternComboBox.Size = new System.Drawing.Size(257, 21);
			this.percentNegativePatternComboBox.TabIndex = 7;
			this.percentNegativePatternComboBox.SelectedIndexChanged += new System.EventHandler(this.percentNegativePatternComboBox_SelectedIndexChanged);
			// 
			// percentageDecimalSeparatorTextBox
			// 
			this.percentageDecimalSeparatorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.percentageDecimalSeparatorTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.percentageDecimalSeparatorTextBox.Location = new System.Drawing.Point(118, 29);
			this.percentageDecimalSeparatorTextBox.Name = "percentageDecimalSeparatorTextBox";
			this.percentageDecimalSeparatorTextBox.Size = new System.Drawing.Size(257, 20);
			this.percentageDecimalSeparatorTextBox.TabIndex = 3;
			this.percentageDecimalSeparatorTextBox.Text = ".";
			this.percentageDecimalSeparatorTextBox.TextChanged += new System.EventHandler(this.percentageDecimalSeparatorTextBox_TextChanged);
			// 
			// percentPositivePatternComboBox
			// 
			this.percentPositivePatternComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.percentPositivePatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.percentPositivePatternComboBox.DropDownWidth = 56;
			this.percentPositivePatternComboBox.Items.AddRange(new object[] {
            "n % ",
            "n% ",
            "%n "});
			this.lp.SetLocalization( this.percentPositivePatternComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.percentPositivePatternComboBox.Location = new System.Drawing.Point(118, 55);
			this.percentPositivePatternComboBox.Name = "percentPositivePatternComboBox";
			this.percentPositivePatternComboBox.Size = new System.Drawing.Size(257, 21);
			this.percentPositivePatternComboBox.TabIndex = 5;
			this.percentPositivePatternComboBox.SelectedIndexChanged += new System.EventHandler(this.percentPositivePatternComboBox_SelectedIndexChanged);
			// 
			// percentageDecimalPlacesNumericUpDown
			// 
			this.percentageDecimalPlacesNumericUpDown.AutoSize = true;
			this.percentageDecimalPlacesNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.percentageDecimalPlacesNumericUpDown, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.percentageDecimalPlacesNumericUpDown.Location = new System.Drawing.Point(118, 3);
			this.percentageDecimalPlacesNumericUpDown.Name = "percentageDecimalPlacesNumericUpDown";
			this.percentageDecimalPlacesNumericUpDown.Size = new System.Drawing.Size(257, 20);
			this.percentageDecimalPlacesNumericUpDown.TabIndex = 8;
			this.percentageDecimalPlacesNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.percentageDecimalPlacesNumericUpDown.ValueChanged += new System.EventHandler(this.numberDecimalPlacesNumericUpDown_ValueChanged);
			// 
			// timeTabPage
			// 
			this.timeTabPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.timeTabPage.Controls.Add(this.timeListBox);
			this.timeTabPage.Flags = 65534;
			this.timeTabPage.LastVisibleSet = true;
			this.lp.SetLocalization( this.timeTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.timeTabPage.MinimumSize = new System.Drawing.Size(50, 50);
			this.timeTabPage.Name = "timeTabPage";
			this.timeTabPage.Size = new System.Drawing.Size(384, 317);
			this.timeTabPage.ToolTipTitle = "Page ToolTip";
			this.timeTabPage.UniqueName = "B6CA12A9C27847BC8083E48BF8F6A9EA";
			// 
			// timeListBox
			// 
			this.timeListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.timeListBox.Items.AddRange(new object[] {
            "t",
            "T",
            "H:mm",
            "hh:mm"});
			this.lp.SetLocalization( this.timeListBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.timeListBox.Location = new System.Drawing.Point(3, 3);
			this.timeListBox.Name = "timeListBox";
			this.timeListBox.Size = new System.Drawing.Size(378, 311);
			this.timeListBox.TabIndex = 0;
			this.timeListBox.SelectedIndexChanged += new System.EventHandler(this.timeListBox_SelectedIndexChanged);
			// 
			// dateTabPage
			// 
			this.dateTabPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.dateTabPage.Controls.Add(this.dateListBox);
			this.dateTabPage.Flags = 65534;
			this.dateTabPage.LastVisibleSet = true;
			this.lp.SetLocalization( this.dateTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.dateTabPage.MinimumSize = new System.Drawing.Size(50, 50);
			this.dateTabPage.Name = "dateTabPage";
			this.dateTabPage.Size = new System.Drawing.Size(384, 317);
			this.dateTabPage.ToolTipTitle = "Page ToolTip";
			this.dateTabPage.UniqueName = "91ECE304430D43BB02AE9700C235C3AD";
			// 
			// dateListBox
			// 
			this.dateListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dateListBox.Items.AddRange(new object[] {
            "d",
            "D",
            "f",
            "F",
            "dd/MM/yy",
            "dd/MM/yyyy"});
			this.lp.SetLocalization( this.dateListBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.dateListBox.Location = new System.Drawing.Point(3, 3);
			this.dateListBox.Name = "dateListBox";
			this.dateListBox.Size = new System.Drawing.Size(378, 311);
			this.dateListBox.TabIndex = 0;
			this.dateListBox.SelectedIndexChanged += new System.EventHandler(this.dateListBox_SelectedIndexChanged);
			// 
			// customTabPage
			// 
			this.customTabPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.customTabPage.Controls.Add(this.tableLayoutPanel7);
			this.customTabPage.Flags = 65534;
			this.customTabPage.LastVisibleSet = true;
			this.lp.SetLocalization( this.customTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.customTabPage.MinimumSize = new System.Drawing.Size(50, 50);
			this.customTabPage.Name = "customTabPage";
			this.customTabPage.Size = new System.Drawing.Size(384, 317);
			this.customTabPage.ToolTipTitle = "Page ToolTip";
			this.customTabPage.UniqueName = "425D5E6A021541BAE1B30A80D5F7683F";
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.AutoSize = true;
			this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel7.ColumnCount = 2;
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel7.Controls.Add(this.customFormatMaskListBox, 0, 1);
			this.tableLayoutPanel7.Controls.Add(this.formatMaskTextBox, 1, 0);
			this.tableLayoutPanel7.Controls.Add(this.customFormatMaskLabel, 0, 0);
			this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.tableLayoutPanel7, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.RowCount = 2;
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel7.Size = new System.Drawing.Size(384, 317);
			this.tableLayoutPanel7.TabIndex = 0;
			// 
			// customFormatMaskListBox
			// 
			this.tableLayoutPanel7.SetColumnSpan(this.customFormatMaskListBox, 2);
			this.customFormatMaskListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.customFormatMaskListBox.Items.AddRange(new object[] {
            "### ### ##0.00",
            "g",
            "G",
            "+0 (000) 000-00-00",
            "t",
            "T",
            "hh:mm",
            "H:mm",
            "d",
            "D",
            "f",
            "F",
            "dd/MM/yy",
            "dd/MM/yyyy"});
			this.lp.SetLocalization( this.customFormatMaskListBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.customFormatMaskListBox.Location = new System.Drawing.Point(3, 29);
			this.customFormatMaskListBox.Name = "customFormatMaskListBox";
			this.customFormatMaskListBox.Size = new System.Drawing.Size(378, 285);
			this.customFormatMaskListBox.TabIndex = 2;
			this.customFormatMaskListBox.SelectedIndexChanged += new System.EventHandler(this.customFormatMaskListBox_SelectedIndexChanged);
			// 
			// formatMaskTextBox
			// 
			this.formatMaskTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.formatMaskTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.formatMaskTextBox.Location = new System.Drawing.Point(90, 3);
			this.formatMaskTextBox.Name = "formatMaskTextBox";
			this.formatMaskTextBox.Size = new System.Drawing.Size(291, 20);
			this.formatMaskTextBox.TabIndex = 1;
			// 
			// lp
			// 
			this.lp.SetLocalization( this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			// 
			// tableLayoutPanel8
			// 
			this.tableLayoutPanel8.AutoSize = true;
			this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel8.ColumnCount = 1;
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.83333F));
			this.tableLayoutPanel8.Controls.Add(this.exampleGroupBox, 0, 0);
			this.tableLayoutPanel8.Controls.Add(this.propertiesGroupBox, 0, 1);
			this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.tableLayoutPanel8, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.tableLayoutPanel8.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.RowCount = 2;
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel8.Size = new System.Drawing.Size(396, 400);
			this.tableLayoutPanel8.TabIndex = 0;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization( this.splitContainer1, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.formatGroupBox);
			this.lp.SetLocalization( this.splitContainer1.Panel1, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel8);
			this.lp.SetLocalization( this.splitContainer1.Panel2, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.splitContainer1.Size = new System.Drawing.Size(600, 400);
			this.splitContainer1.SplitterDistance = 200;
			this.splitContainer1.TabIndex = 4;
			// 
			// sampleLabel
			// 
			this.sampleLabel.ControlMinWidth = 0;
			this.sampleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sampleLabel.LinkControl = null;
			this.lp.SetLocalization( this.sampleLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {} ) );
			this.sampleLabel.Location = new System.Drawing.Point(0, 0);
			this.sampleLabel.Margin = new System.Windows.Forms.Padding(12, 6, 3, 6);
			this.sampleLabel.MinimumSize = new System.Drawing.Size(100, 22);
			this.sampleLabel.Name = "sampleLabel";
			this.sampleLabel.Size = new System.Drawing.Size(386, 24);
			this.sampleLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.sampleLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.sampleLabel.TabIndex = 0;
			this.sampleLabel.Values.Text = "Text";
			// 
			// generalLabel
			// 
			this.generalLabel.ControlMinWidth = 0;
			this.generalLabel.LinkControl = null;
			this.lp.SetLocalization( this.generalLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "UsesLocalSettings", "Text", "Uses local settings")} ) );
			this.generalLabel.Location = new System.Drawing.Point(8, 8);
			this.generalLabel.Name = "generalLabel";
			this.generalLabel.Size = new System.Drawing.Size(111, 20);
			this.generalLabel.TabIndex = 0;
			this.generalLabel.Values.Text = "Uses local settings";
			// 
			// negativePatternLabel
			// 
			this.negativePatternLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.negativePatternLabel.ControlMinWidth = 64;
			this.negativePatternLabel.LinkControl = this.currencyNegativePatternComboBox;
			this.lp.SetLocalization( this.negativePatternLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "NegativePattern", "Text", "Negative pattern")} ) );
			this.negativePatternLabel.Location = new System.Drawing.Point(38, 135);
			this.negativePatternLabel.Name = "negativePatternLabel";
			this.negativePatternLabel.Size = new System.Drawing.Size(102, 20);
			this.negativePatternLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.negativePatternLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.negativePatternLabel.TabIndex = 10;
			this.negativePatternLabel.Values.Text = "Negative pattern";
			// 
			// positivePatternLabel
			// 
			this.positivePatternLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.positivePatternLabel.ControlMinWidth = 54;
			this.positivePatternLabel.LinkControl = this.currencyPositivePatternComboBox;
			this.lp.SetLocalization( this.positivePatternLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "PositivePattern", "Text", "Positive pattern")} ) );
			this.positivePatternLabel.Location = new System.Drawing.Point(44, 108);
			this.positivePatternLabel.Name = "positivePatternLabel";
			this.positivePatternLabel.Size = new System.Drawing.Size(96, 20);
			this.positivePatternLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.positivePatternLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.positivePatternLabel.TabIndex = 8;
			this.positivePatternLabel.Values.Text = "Positive pattern";
			// 
			// currencySymbolLabel
			// 
			this.currencySymbolLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.currencySymbolLabel.ControlMinWidth = 40;
			this.currencySymbolLabel.LinkControl = this.currencySymbolComboBox;
			this.lp.SetLocalization( this.currencySymbolLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "CurrencySymbol", "Text", "Currency symbol")} ) );
			this.currencySymbolLabel.Location = new System.Drawing.Point(38, 81);
			this.currencySymbolLabel.Name = "currencySymbolLabel";
			this.currencySymbolLabel.Size = new System.Drawing.Size(102, 20);
			this.currencySymbolLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.currencySymbolLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.currencySymbolLabel.TabIndex = 6;
			this.currencySymbolLabel.Values.Text = "Currency symbol";
			// 
			// currencyDecimalSeparatorLabel
			// 
			this.currencyDecimalSeparatorLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.currencyDecimalSeparatorLabel.ControlMinWidth = 24;
			this.currencyDecimalSeparatorLabel.LinkControl = this.currencyDecimalSeparatorTextBox;
			this.lp.SetLocalization( this.currencyDecimalSeparatorLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "DecimalSeparator", "Text", "Decimal separator")} ) );
			this.currencyDecimalSeparatorLabel.Location = new System.Drawing.Point(31, 29);
			this.currencyDecimalSeparatorLabel.Name = "currencyDecimalSeparatorLabel";
			this.currencyDecimalSeparatorLabel.Size = new System.Drawing.Size(109, 20);
			this.currencyDecimalSeparatorLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.currencyDecimalSeparatorLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.currencyDecimalSeparatorLabel.TabIndex = 2;
			this.currencyDecimalSeparatorLabel.Values.Text = "Decimal separator";
			// 
			// currencyDecimalPlacesLabel
			// 
			this.currencyDecimalPlacesLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.currencyDecimalPlacesLabel.ControlMinWidth = 40;
			this.currencyDecimalPlacesLabel.LinkControl = null;
			this.lp.SetLocalization( this.currencyDecimalPlacesLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "DecimalPlaces", "Text", "Decimal places")} ) );
			this.currencyDecimalPlacesLabel.Location = new System.Drawing.Point(48, 3);
			this.currencyDecimalPlacesLabel.Name = "currencyDecimalPlacesLabel";
			this.currencyDecimalPlacesLabel.Size = new System.Drawing.Size(92, 20);
			this.currencyDecimalPlacesLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.currencyDecimalPlacesLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.currencyDecimalPlacesLabel.TabIndex = 0;
			this.currencyDecimalPlacesLabel.Values.Text = "Decimal places";
			// 
			// numeralDecimalPlacecLabel
			// 
			this.numeralDecimalPlacecLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.numeralDecimalPlacecLabel.ControlMinWidth = 40;
			this.numeralDecimalPlacecLabel.LinkControl = null;
			this.lp.SetLocalization( this.numeralDecimalPlacecLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "DecimalPlaces", "Text", "Decimal places")} ) );
			this.numeralDecimalPlacecLabel.Location = new System.Drawing.Point(48, 3);
			this.numeralDecimalPlacecLabel.Name = "numeralDecimalPlacecLabel";
			this.numeralDecimalPlacecLabel.Size = new System.Drawing.Size(92, 20);
			this.numeralDecimalPlacecLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.numeralDecimalPlacecLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.numeralDecimalPlacecLabel.TabIndex = 0;
			this.numeralDecimalPlacecLabel.Values.Text = "Decimal places";
			// 
			// numberNegativePatternLabel
			// 
			this.numberNegativePatternLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.numberNegativePatternLabel.ControlMinWidth = 48;
			this.numberNegativePatternLabel.LinkControl = this.numberNegativePatternComboBox;
			this.lp.SetLocalization( this.numberNegativePatternLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "NegativePattern", "Text", "Negative pattern")} ) );
			this.numberNegativePatternLabel.Location = new System.Drawing.Point(38, 81);
			this.numberNegativePatternLabel.Name = "numberNegativePatternLabel";
			this.numberNegativePatternLabel.Size = new System.Drawing.Size(102, 20);
			this.numberNegativePatternLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.numberNegativePatternLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.numberNegativePatternLabel.TabIndex = 6;
			this.numberNegativePatternLabel.Values.Text = "Negative pattern";
			// 
			// numberDecimalSeparatorLabel
			// 
			this.numberDecimalSeparatorLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.numberDecimalSeparatorLabel.ControlMinWidth = 24;
			this.numberDecimalSeparatorLabel.LinkControl = this.numberDecimalSeparatorTextBox;
			this.lp.SetLocalization( this.numberDecimalSeparatorLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "DecimalSeparator", "Text", "Decimal separator")} ) );
			this.numberDecimalSeparatorLabel.Location = new System.Drawing.Point(31, 29);
			this.numberDecimalSeparatorLabel.Name = "numberDecimalSeparatorLabel";
			this.numberDecimalSeparatorLabel.Size = new System.Drawing.Size(109, 20);
			this.numberDecimalSeparatorLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.numberDecimalSeparatorLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.numberDecimalSeparatorLabel.TabIndex = 2;
			this.numberDecimalSeparatorLabel.Values.Text = "Decimal separator";
			// 
			// percentageDecimalPlacesLabel
			// 
			this.percentageDecimalPlacesLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.percentageDecimalPlacesLabel.ControlMinWidth = 48;
			this.percentageDecimalPlacesLabel.LinkControl = null;
			this.lp.SetLocalization( this.percentageDecimalPlacesLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "DecimalPlaces", "Text", "Decimal places")} ) );
			this.percentageDecimalPlacesLabel.Location = new System.Drawing.Point(20, 3);
			this.percentageDecimalPlacesLabel.Name = "percentageDecimalPlacesLabel";
			this.percentageDecimalPlacesLabel.Size = new System.Drawing.Size(92, 20);
			this.percentageDecimalPlacesLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.percentageDecimalPlacesLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.percentageDecimalPlacesLabel.TabIndex = 0;
			this.percentageDecimalPlacesLabel.Values.Text = "Decimal places";
			// 
			// percentNegativePatternLabel
			// 
			this.percentNegativePatternLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.percentNegativePatternLabel.ControlMinWidth = 48;
			this.percentNegativePatternLabel.LinkControl = this.percentNegativePatternComboBox;
			this.lp.SetLocalization( this.percentNegativePatternLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "NegativePattern", "Text", "Negative pattern")} ) );
			this.percentNegativePatternLabel.Location = new System.Drawing.Point(10, 82);
			this.percentNegativePatternLabel.Name = "percentNegativePatternLabel";
			this.percentNegativePatternLabel.Size = new System.Drawing.Size(102, 20);
			this.percentNegativePatternLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.percentNegativePatternLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.percentNegativePatternLabel.TabIndex = 6;
			this.percentNegativePatternLabel.Values.Text = "Negative pattern";
			// 
			// percentPositiveLabel
			// 
			this.percentPositiveLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.percentPositiveLabel.ControlMinWidth = 48;
			this.percentPositiveLabel.LinkControl = this.percentPositivePatternComboBox;
			this.lp.SetLocalization( this.percentPositiveLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "PositivePattern", "Text", "Positive pattern")} ) );
			this.percentPositiveLabel.Location = new System.Drawing.Point(16, 55);
			this.percentPositiveLabel.Name = "percentPositiveLabel";
			this.percentPositiveLabel.Size = new System.Drawing.Size(96, 20);
			this.percentPositiveLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.percentPositiveLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.percentPositiveLabel.TabIndex = 4;
			this.percentPositiveLabel.Values.Text = "Positive pattern";
			// 
			// percentageDecimalSeparatorLabel
			// 
			this.percentageDecimalSeparatorLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.percentageDecimalSeparatorLabel.ControlMinWidth = 24;
			this.percentageDecimalSeparatorLabel.LinkControl = this.percentageDecimalSeparatorTextBox;
			this.lp.SetLocalization( this.percentageDecimalSeparatorLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "DecimalSeparator", "Text", "Decimal separator")} ) );
			this.percentageDecimalSeparatorLabel.Location = new System.Drawing.Point(3, 29);
			this.percentageDecimalSeparatorLabel.Name = "percentageDecimalSeparatorLabel";
			this.percentageDecimalSeparatorLabel.Size = new System.Drawing.Size(109, 20);
			this.percentageDecimalSeparatorLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.percentageDecimalSeparatorLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.percentageDecimalSeparatorLabel.TabIndex = 2;
			this.percentageDecimalSeparatorLabel.Values.Text = "Decimal separator";
			// 
			// customFormatMaskLabel
			// 
			this.customFormatMaskLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.customFormatMaskLabel.ControlMinWidth = 0;
			this.customFormatMaskLabel.LinkControl = this.formatMaskTextBox;
			this.lp.SetLocalization( this.customFormatMaskLabel, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
        new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "FormatMask", "Text", "Format mask")} ) );
			this.customFormatMaskLabel.Location = new System.Drawing.Point(3, 3);
			this.customFormatMaskLabel.Name = "customFormatMaskLabel";
			this.customFormatMaskLabel.Size = new System.Drawing.Size(81, 20);
			this.customFormatMaskLabel.TabIndex = 0;
			this.customFormatMaskLabel.Values.Text = "Format mask";
			// 
			// ModernFormatEditorControl
			// 
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.splitContainer1);
			this.lp.SetLocalization( this, new GarteTo.Framework.Localization.LocalizationBindCollection( this.lp, new GarteTo.Framework.Localization.LocalizationBind[] { } ) );
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "ModernFormatEditorControl";
			this.Size = new System.Drawing.Size(600, 400);
			this.VisibleChanged += new System.EventHandler(this.FormatEditorControl_VisibleChanged);
			this.formatGroupBox.Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.formatGroupBox)).EndInit();
			this.formatGroupBox.ResumeLayout(false);
			this.exampleGroupBox.Panel.ResumeLayout(false);
			this.exampleGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.exampleGroupBox)).EndInit();
			this.exampleGroupBox.ResumeLayout(false);
			this.propertiesGroupBox.Panel.ResumeLayout(false);
			this.propertiesGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.propertiesGroupBox)).EndInit();
			this.propertiesGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.formatTabControl)).EndInit();
			this.formatTabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.generalTabPage)).EndInit();
			this.generalTabPage.ResumeLayout(false);
			this.generalTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.currencyTabPage)).EndInit();
			this.currencyTabPage.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.currencyPanel.ResumeLayout(false);
			this.currencyPanel.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.currencyNegativePatternComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currencyPositivePatternComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currencySymbolComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currencyDecimalPlacesNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numberTabPage)).EndInit();
			this.numberTabPage.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.numberPanel.ResumeLayout(false);
			this.numberPanel.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numberNegativePatternComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numberDecimalPlacesNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.percentageTabPage)).EndInit();
			this.percentageTabPage.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.percentagePanel.ResumeLayout(false);
			this.percentagePanel.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.percentNegativePatternComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.percentPositivePatternComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.percentageDecimalPlacesNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeTabPage)).EndInit();
			this.timeTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dateTabPage)).EndInit();
			this.dateTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.customTabPage)).EndInit();
			this.customTabPage.ResumeLayout(false);
			this.customTabPage.PerformLayout();
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel8.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public GarteTo.Framework.Text.TextFormat TextFormat
		{
			// Every read builds a fresh object through MakeTextFormat, so editing the returned
			// instance does not change the controls; read the property again to see later edits.
			get
			{
				TextFormat tf;
				tf = MakeTextFormat();
				return tf;
			}
			set
			{
				// A null value resets the editor to a default-constructed TextFormat instead of
				// keeping the previous values.
				if (value != null) 
					SetControlsValue(value); 
                else
                    SetControlsValue(new TextFormat());
			}
		}

		/// <summary>
		/// Values are loaded before the page is selected so the refresh triggered by the page
		/// change sees them. UpdateControls runs last because selecting an already selected list
		/// entry raises no SelectedIndexChanged.
		/// </summary>
		private void SetControlsValue(TextFormat tf)
		{
			GetData(tf);
			SelectFormatPage(tf);
			UpdateControls();
		}

		/// <summary>
		/// The format carries one set of decimal places, separators and culture flag, so the same
		/// values are copied into the number, currency and percentage pages. Each assignment raises
		/// a change event whose handler calls UpdateControls, so one load recomputes the sample
		/// many times.
		/// </summary>
		private void GetData(TextFormat tf)
		{
			// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
			// which the designer leaves at the defaults 0..100.
			numberDecimalPlacesNumericUpDown.Value = tf.DecimalPlaces;
			numberDecimalSeparatorTextBox.Text = tf.DecimalSeparator;
			numberThousandSeparatorTextBox.Text = tf.GroupSeparator;
			numberUseLocalSettingCheckBox.Checked = tf.UseCultureSettings;
			numberThousandSeparatorCheckBox.Checked = tf.UseGroupSeparator;

			currencyDecimalPlacesNumericUpDown.Value = tf.DecimalPlaces;
			currencyDecimalSeparatorTextBox.Text = tf.DecimalSeparator;
			currencyThousandSeparatorTextBox.Text = tf.GroupSeparator;
			currencyUseLocalSettingCheckBox.Checked = tf.UseCultureSettings;
			currencyThousandSeparatorCheckBox.Checked = tf.UseGroupSeparator;
			currencySymbolComboBox.Text = tf.CurrencySymbol;

			percentageDecimalPlacesNumericUpDown.Value = tf.DecimalPlaces;
			percentageDecimalSeparatorTextBox.Text = tf.DecimalSeparator;
			percentageUseLocalSettingsCheckBox.Checked = tf.UseCultureSettings;

			// IndexOf returns -1 for a mask not in a list, which clears that list's selection. For
			// example, "dd/MM/yy" selects index 4 in dateListBox and index 12 in
			// customFormatMaskListBox, and clears timeListBox.
			dateListBox.SelectedIndex = dateListBox.Items.IndexOf(tf.FormatMask);
			timeListBox.SelectedIndex = timeListBox.Items.IndexOf(tf.FormatMask);
			customFormatMaskListBox.SelectedIndex = customFormatMaskListBox.Items.IndexOf(tf.FormatMask);
			// Must follow the custom list selection, whose handler copies the item text into this
			// box. This line restores the exact mask, including one that is not in the list.
			formatMaskTextBox.Text = tf.FormatMask;
			// SelectedIndex accepts -1 or a valid item index and throws otherwise. The valid
			// ranges are 0..3 for currency positive, 0..15 for currency negative, 0..4 for number
			// negative and 0..2 for each percent list.
			currencyPositivePatternComboBox.SelectedIndex = tf.CurrencyPositivePattern;
			currencyNegativePatternComboBox.SelectedIndex = tf.CurrencyNegativePattern;
			numberNegativePatternComboBox.SelectedIndex = tf.NumberNegativePattern;
			percentPositivePatternComboBox.SelectedIndex = tf.PercentPositivePattern;
			percentNegativePatternComboBox.SelectedIndex = tf.PercentNegativePattern;
		}

		private void SelectFormatPage(TextFormat tf)
		{
			// Styles outside the seven cases leave the list selection unchanged. A real index
			// change raises formatsListBox_SelectedIndexChanged, which switches the navigator
			// page.
			switch (tf.FormatStyle)
			{
				case TextFormatStyle.General:
					formatsListBox.SelectedIndex = 0;
					break;
				case TextFormatStyle.Number:
					formatsListBox.SelectedIndex = 1;
					break;
				case TextFormatStyle.Currency:
					formatsListBox.SelectedIndex = 2;
					break;
				case TextFormatStyle.Date:
					formatsListBox.SelectedIndex = 3;
					break;
				case TextFormatStyle.Time:
					formatsListBox.SelectedIndex = 4;
					break;
				case TextFormatStyle.Percentage:
					formatsListBox.SelectedIndex = 5;
					break;
				case TextFormatStyle.Custom:
					formatsListBox.SelectedIndex = 6;
					break;
			}
		}

		private TextFormat MakeTextFormat()
		{
			TextFormat tf = new TextFormat();
			// Only the fields of the selected kind are filled. Index 0 (General) and -1 (nothing
			// selected) match no case and return the default TextFormat.
			switch (formatsListBox.SelectedIndex)
			{
				case 1:
					tf.FormatStyle = TextFormatStyle.Number;
					try
					{
						// Value is a decimal; any exception from the cast or from the
						// DecimalPlaces setter falls back to 2 places.
						tf.DecimalPlaces = (int)(numberDecimalPlacesNumericUpDown.Value);
					}
					catch
					{
						tf.DecimalPlaces = 2;
					}
					tf.DecimalSeparator = numberDecimalSeparatorTextBox.Text;
					tf.GroupSeparator = numberThousandSeparatorTextBox.Text;
					tf.UseCultureSettings = numberUseLocalSettingCheckBox.Checked;
					tf.UseGroupSeparator = numberThousandSeparatorCheckBox.Checked;
					tf.FormatMask = "";
					tf.NumberNegativePattern = numberNegativePatternComboBox.SelectedIndex;
					break;
				case 2:
					tf.FormatStyle = TextFormatStyle.Currency;
					try
					{
						tf.DecimalPlaces = (int)currencyDecimalPlacesNumericUpDown.Value;
					}
					catch
					{
						tf.DecimalPlaces = 2;
					}
					tf.DecimalSeparator = currencyDecimalSeparatorTextBox.Text;
					tf.GroupSeparator = currencyThousandSeparatorTextBox.Text;
					tf.UseCultureSettings = currencyUseLocalSettingCheckBox.Checked;
					tf.UseGroupSeparator = currencyThousandSeparatorCheckBox.Checked;
					tf.CurrencySymbol = currencySymbolComboBox.Text;
					tf.FormatMask = "";
					tf.CurrencyPositivePattern = currencyPositivePatternComboBox.SelectedIndex;
					tf.CurrencyNegativePattern = currencyNegativePatternComboBox.SelectedIndex;
					break;
				case 3:
					tf.FormatStyle = TextFormatStyle.Date;
					// With no selection, the first mask ("d") is selected in the list itself, so
					// the returned mask and the visible selection agree. That selection change
					// also raises the list's handler.
					if (dateListBox.SelectedIndex == -1)
					{
						dateListBox.SelectedIndex = 0;
					}
					tf.FormatMask = (string)dateListBox.SelectedItem;
					break;
				case 4:
					tf.FormatStyle = TextFormatStyle.Time;
					// Same fallback as the date page, using the first time mask "t".
					if (timeListBox.SelectedIndex == -1)
					{
						timeListBox.SelectedIndex = 0;
					}
					tf.FormatMask = (string)timeListBox.SelectedItem;
					break;
				case 5:
					tf.FormatStyle = TextFormatStyle.Percentage;
					try
					{
						tf.DecimalPlaces = (int)percentageDecimalPlacesNumericUpDown.Value;
					}
					catch
					{
						tf.DecimalPlaces = 2;
					}
					// The percentage page has no group separator controls, so GroupSeparator and
					// UseGroupSeparator keep their defaults.
					tf.DecimalSeparator = percentageDecimalSeparatorTextBox.Text;
					tf.UseCultureSettings = percentageUseLocalSettingsCheckBox.Checked;
					tf.PercentPositivePattern = percentPositivePatternComboBox.SelectedIndex;
					tf.PercentNegativePattern = percentNegativePatternComboBox.SelectedIndex;
					tf.FormatMask = "";
					break;
				case 6:
					tf.FormatStyle = TextFormatStyle.Custom;
					// The mask comes from the text box, which may hold a hand-typed mask, not from
					// the list selection.
					tf.FormatMask = formatMaskTextBox.Text;
					break;
			}
			return tf;
		}

		private void UpdateSample()
		{
			// The localized text is the sample for General and for no selection; the other kinds
			// replace it below.
			object sampleValue = Language.CurrentLanguage.GetString("Framework.Text.Design.FormatEditorControl", "SampleText", "text");
			switch (formatsListBox.SelectedIndex)
			{
				case 1:
					sampleValue = 123456.345;
					break;
				case 2:
					// decimal(123456345, 0, 0, false, 3) is 123456345 scaled by 10^3, that is
					// 123456.345. It is the same figure as the Number sample, but as a decimal.
					sampleValue = new decimal(123456345, 0, 0, false, 3);
					break;
				case 3:
					sampleValue = new DateTime(2002, 11, 05);
					break;
				case 4:
					// The time sample is a string, not a DateTime.
					sampleValue = "15:55";
					break;
				case 5:
					sampleValue = 0.3456789;
					break;
				case 6:
					sampleValue = string.Empty;
					break;
			}
			sampleLabel.Text = TextFormat.FormatValue(sampleValue);
			// Repaints the label's invalidated area immediately rather than waiting for the next
			// paint cycle.
			sampleLabel.Update();
		}

		private void SetFormatStyle(int index)
		{
			// Called on every list selection change. An index outside 0..6, such as -1, leaves the
			// current page in place.
			switch (index)
			{
				case 0:
					TextFormat.FormatStyle = TextFormatStyle.General;
					formatTabControl.SelectedPage = generalTabPage;
					break;
				case 1:
					TextFormat.FormatStyle = TextFormatStyle.Number;
					formatTabControl.SelectedPage = numberTabPage;
					break;
				case 2:
					TextFormat.FormatStyle = TextFormatStyle.Currency;
					formatTabControl.SelectedPage = currencyTabPage;
					break;
				case 3:
					TextFormat.FormatStyle = TextFormatStyle.Date;
					formatTabControl.SelectedPage = dateTabPage;
					break;
				case 4:
					TextFormat.FormatStyle = TextFormatStyle.Time;
					formatTabControl.SelectedPage = timeTabPage;
					break;
				case 5:
					TextFormat.FormatStyle = TextFormatStyle.Percentage;
					formatTabControl.SelectedPage = percentageTabPage;
					break;
				case 6:
					TextFormat.FormatStyle = TextFormatStyle.Custom;
					formatTabControl.SelectedPage = customTabPage;
					break;
				default:TextFormat
                    .FormatStyle = TextFormatStyle.General;
					break;
			}
			UpdateControls();
		}

		/// <summary>
		/// Each "Use local settings" check box disables its own page's panel of manual settings.
		/// The general, date, time and custom pages have no such toggle.
		/// </summary>
		private void UpdateControls()
		{
			numberPanel.Enabled = !numberUseLocalSettingCheckBox.Checked;
			currencyPanel.Enabled = !currencyUseLocalSettingCheckBox.Checked;
			percentagePanel.Enabled = !percentageUseLocalSettingsCheckBox.Checked;
			UpdateSample();
		}

		private void formatsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetFormatStyle(formatsListBox.SelectedIndex);
		}

		private void FormatEditorControl_VisibleChanged(object sender, System.EventArgs e)
		{
			// Refreshes panel states and the sample when the control becomes visible; hiding does
			// nothing.
			if (Visible == true)
			{
				UpdateControls();
			}
		}

		private void currencyUseLocalSettingCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void currencyDecimalSeparatorTextBox_TextChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void currencyThousandSeparatorCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void currencyThousandSeparatorTextBox_TextChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void currencySymbolComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void currencyDecimalPlacesComboBox_TextChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void numberUseLocalSettingCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void numberDecimalPlacesComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void numberDecimalSeparatorTextBox_TextChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void numberThousandSeparatorCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void numberThousandSeparatorTextBox_TextChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void percentageUseLocalSettingsCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void percentageDecimalPlacesComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void percentageDecimalSeparatorTextBox_TextChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void updateSampleButton_Click(object sender, System.EventArgs e)
		{
			UpdateSample();
		}

		private void dateListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void dateFormatMaskTextBox_TextChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void timeListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void customFormatMaskListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// ContainedControl is the list box wrapped by the Krypton list, and its Text is the
			// selected item's text, which becomes the editable mask.
			formatMaskTextBox.Text = customFormatMaskListBox.ContainedControl.Text;
			UpdateControls();
		}

		private void formatMaskTextBox_TextChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

        /// <summary>
        /// Subscribed to the navigator's SelectedPageChanged event.
        /// </summary>
        private void formatTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControls();
        }

        private void positivePatternComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void negativePatternComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void currencySymbolComboBox_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void numberNegativePatternComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void percentPositivePatternComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void percentNegativePatternComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Shared by the number, currency and percentage decimal-places controls, which all
        /// subscribe to it in InitializeComponent.
        /// </summary>
        private void numberDecimalPlacesNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad, which raises Load, then calls Localize on lp, which holds
            // the bindings registered for the controls in InitializeComponent.
            lp.Localize();
        }

	}
}
