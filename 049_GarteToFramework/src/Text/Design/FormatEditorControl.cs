/*
 * Provides a WinForms editor for a TextFormat. A list on the left picks the format kind, a tab
 * control on the right shows that kind's settings, and a label above shows a sample formatted with
 * the current choices. The TextFormat setter pushes a format into every control and then selects
 * the matching list entry. The getter builds a new TextFormat from the controls of the selected
 * entry only. Nearly every control change leads to UpdateControls, which enables or disables the
 * settings panels and redraws the sample. TextFormatDescriptors ties each list position to a style
 * and a tab page.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel;

using System.Drawing;

using System.Windows.Forms;

using GarteTo.Framework.Localization;

using GarteTo.Framework.Logging;

using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Text.Design
{
    /// <summary>
    /// ToolboxItem(false) keeps the control out of the toolbox; it is meant to be hosted by other
    /// editor code.
    /// </summary>
    [ToolboxItem(false), ExcludeDocumentation]
    public class FormatEditorControl : UserControl
    {
        /// <summary>
        /// Ties one entry of formatsListBox, by its position Index, to a TextFormatStyle and the
        /// tab page holding its settings. Lookups go by Index when coming from the list, and by
        /// style when coming from a TextFormat.
        /// </summary>
        class TextFormatDescriptor
        {
            public TabPage TabPage { get; set; }
            public int Index { get; set; }
            public TextFormatStyle TextFormatStyle { get; set; }

            public TextFormatDescriptor(int index, TextFormatStyle textFormatStyle, TabPage tabPage)
            {
                Index = index;
                TextFormatStyle = textFormatStyle;
                TabPage = tabPage;
            }
        }

        private ListBox formatsListBox;
        private GroupBox formatGroupBox;
        private GroupBox exampleGroupBox;
        private GroupBox propertiesGroupBox;
        private TabPage generalTabPage;
        private TabPage numberTabPage;
        private CheckBox numberThousandSeparatorCheckBox;
        private AdvancedLabel numeralDecimalPlacecLabel;
        private AdvancedLabel generalLabel;
        private CheckBox numberUseLocalSettingCheckBox;
        private TabControl formatTabControl;
        /// <summary>
        /// Filled in list order by the constructor, so entry i of formatsListBox has the descriptor
        /// whose Index is i; the Find calls in this class rely on that pairing.
        /// </summary>
        private List<TextFormatDescriptor> TextFormatDescriptors = new List<TextFormatDescriptor>();
        private Panel numberPanel;
        private TextBox numberThousandSeparatorTextBox;
        private TextBox numberDecimalSeparatorTextBox;
        private CheckBox currencyUseLocalSettingCheckBox;
        private TextBox currencyDecimalSeparatorTextBox;
        private AdvancedLabel currencyDecimalSeparatorLabel;
        private TextBox currencyThousandSeparatorTextBox;
        private CheckBox currencyThousandSeparatorCheckBox;
        private AdvancedLabel currencyDecimalPlacesLabel;
        private AdvancedLabel currencySymbolLabel;
        private Panel currencyPanel;
        private ListBox dateListBox;
        private TabPage currencyTabPage;
        private TabPage dateTabPage;
        private TabPage timeTabPage;
        private TabPage percentageTabPage;
        private TabPage customTabPage;
        private AdvancedLabel sampleLabel;
        private ListBox timeListBox;
        private TextBox percentageDecimalSeparatorTextBox;
        private ComboBox currencySymbolComboBox;
        private CheckBox percentageUseLocalSettingsCheckBox;
        private AdvancedLabel percentageDecimalSeparatorLabel;
        private AdvancedLabel percentageDecimalPlacesLabel;
        private Panel percentagePanel;
        private ListBox customFormatMaskListBox;
        private AdvancedLabel positivePatternLabel;
        private AdvancedLabel negativePatternLabel;
        private ComboBox numberNegativePatternComboBox;
        private AdvancedLabel numberNegativePatternLabel;
        private ComboBox currencyNegativePatternComboBox;
        private ComboBox currencyPositivePatternComboBox;
        private ComboBox percentNegativePatternComboBox;
        private ComboBox percentPositivePatternComboBox;
        private TextBox formatMaskTextBox;
        private AdvancedLabel customFormatMaskLabel;
        private AdvancedLabel numberDecimalSeparatorLabel;
        private AdvancedLabel percentPositiveLabel;
        private AdvancedLabel percentNegativePatternLabel;
        /// <summary>
        /// Created on components in InitializeComponent, so Dispose releases it together with the
        /// container; it collects the SetLocalization binds that OnLoad triggers through Localize.
        /// </summary>
        private LocalizationProvider lp;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel8;
        private SplitContainer splitContainer1;
        private NumericUpDown numberDecimalPlacesNumericUpDown;
        private NumericUpDown percentageDecimalPlacesNumericUpDown;
        private NumericUpDown currencyDecimalPlacesNumericUpDown;
        private IContainer components;

        public FormatEditorControl()
        {
            InitializeComponent();
            // Drops the seven entries InitializeComponent put in the list, Date and Time among
            // them. Only the five added below, with localized names, remain selectable.
            formatsListBox.Items.Clear();

            // idx++ gives each descriptor the position its item just took in the list, 0 for
            // General through 4 for Custom. Adding an item without a descriptor, or out of step
            // with one, breaks the index lookups.
            int idx = 0;
            formatsListBox.Items.Add(Language.CurrentLanguage.GetString("Framework.Text.Design.FormatEditorControl", "General", "General"));
            TextFormatDescriptors.Add(new TextFormatDescriptor(idx++, TextFormatStyle.General, generalTabPage));

            formatsListBox.Items.Add(Language.CurrentLanguage.GetString("Framework.Text.Design.FormatEditorControl", "Number", "Number"));
            TextFormatDescriptors.Add(new TextFormatDescriptor(idx++, TextFormatStyle.Number, numberTabPage));

            formatsListBox.Items.Add(Language.CurrentLanguage.GetString("Framework.Text.Design.FormatEditorControl", "Currency", "Currency"));
            TextFormatDescriptors.Add(new TextFormatDescriptor(idx++, TextFormatStyle.Currency, currencyTabPage));

            formatsListBox.Items.Add(Language.CurrentLanguage.GetString("Framework.Text.Design.FormatEditorControl", "Percentage", "Percentage"));
            TextFormatDescriptors.Add(new TextFormatDescriptor(idx++, TextFormatStyle.Percentage, percentageTabPage));

            formatsListBox.Items.Add(Language.CurrentLanguage.GetString("Framework.Text.Design.FormatEditorControl", "Custom", "Custom"));
            TextFormatDescriptors.Add(new TextFormatDescriptor(idx++, TextFormatStyle.Custom, customTabPage));

            #region Arrange controls
            // On the currency, number and percentage tabs, every control in the grid is hidden and
            // then only the decimal-places label and up-down are shown again. The hidden settings
            // keep the values GetData put in and still feed MakeTextFormat.
            foreach (Control ctl in tableLayoutPanel1.Controls)
                ctl.Hide();

            currencyDecimalPlacesLabel.Show();
            currencyDecimalPlacesNumericUpDown.Show();

            foreach (Control ctl in tableLayoutPanel4.Controls)
                ctl.Hide();

            numeralDecimalPlacecLabel.Show();
            numberDecimalPlacesNumericUpDown.Show();

            foreach (Control ctl in tableLayoutPanel6.Controls)
                ctl.Hide();

            percentageDecimalPlacesLabel.Show();
            percentageDecimalPlacesNumericUpDown.Show();
            #endregion

            // Replaces the fourteen masks set in InitializeComponent with these eight; picking one
            // copies it into formatMaskTextBox.
            customFormatMaskListBox.Items.Clear();
            customFormatMaskListBox.Items.AddRange(new object[] {"##0.0",
                                                                 "000",
                                                                 "0.00", 
                                                                 "p0", 
                                                                 "c",
                                                                 "n2", 
                                                                 "+(000) 00-00-00",
                                                                 "f1"});

        }

        /// <summary>
        /// components owns lp, so disposing the container here releases the localization provider
        /// along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a split container with the format list on the left and, on the right,
        /// the sample group above the properties tab control. It fills the pattern combos, where an
        /// item's position is the number stored in TextFormat. It also wires the change events that
        /// the handlers below turn into UpdateControls calls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.formatsListBox = new System.Windows.Forms.ListBox();
            this.formatGroupBox = new System.Windows.Forms.GroupBox();
            this.exampleGroupBox = new System.Windows.Forms.GroupBox();
            this.sampleLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.propertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.formatTabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.generalLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.currencyTabPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.currencyUseLocalSettingCheckBox = new System.Windows.Forms.CheckBox();
            this.currencyPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.negativePatternLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.currencyNegativePatternComboBox = new System.Windows.Forms.ComboBox();
            this.positivePatternLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.currencyPositivePatternComboBox = new System.Windows.Forms.ComboBox();
            this.currencySymbolLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.currencySymbolComboBox = new System.Windows.Forms.ComboBox();
            this.currencyThousandSeparatorCheckBox = new System.Windows.Forms.CheckBox();
            this.currencyThousandSeparatorTextBox = new System.Windows.Forms.TextBox();
            this.currencyDecimalSeparatorLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.currencyDecimalSeparatorTextBox = new System.Windows.Forms.TextBox();
            this.currencyDecimalPlacesLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.currencyDecimalPlacesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.numberTabPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.numberUseLocalSettingCheckBox = new System.Windows.Forms.CheckBox();
            this.numberPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.numeralDecimalPlacecLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.numberNegativePatternComboBox = new System.Windows.Forms.ComboBox();
            this.numberNegativePatternLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.numberDecimalSeparatorLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.numberDecimalSeparatorTextBox = new System.Windows.Forms.TextBox();
            this.numberThousandSeparatorTextBox = new System.Windows.Forms.TextBox();
            this.numberThousandSeparatorCheckBox = new System.Windows.Forms.CheckBox();
            this.numberDecimalPlacesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.percentageTabPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.percentageUseLocalSettingsCheckBox = new System.Windows.Forms.CheckBox();
            this.percentagePanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.percentNegativePatternComboBox = new System.Windows.Forms.ComboBox();
            this.percentageDecimalPlacesLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.percentNegativePatternLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.percentageDecimalSeparatorTextBox = new System.Windows.Forms.TextBox();
            this.percentPositiveLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.percentPositivePatternComboBox = new System.Windows.Forms.ComboBox();
            this.percentageDecimalSeparatorLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.percentageDecimalPlacesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.timeTabPage = new System.Windows.Forms.TabPage();
            this.timeListBox = new System.Windows.Forms.ListBox();
            this.dateTabPage = new System.Windows.Forms.TabPage();
            this.dateListBox = new System.Windows.Forms.ListBox();
            this.customTabPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.customFormatMaskListBox = new System.Windows.Forms.ListBox();
            this.formatMaskTextBox = new System.Windows.Forms.TextBox();
            this.customFormatMaskLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.formatGroupBox.SuspendLayout();
            this.exampleGroupBox.SuspendLayout();
            this.propertiesGroupBox.SuspendLayout();
            this.formatTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.currencyTabPage.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.currencyPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currencyDecimalPlacesNumericUpDown)).BeginInit();
            this.numberTabPage.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.numberPanel.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberDecimalPlacesNumericUpDown)).BeginInit();
            this.percentageTabPage.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.percentagePanel.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.percentageDecimalPlacesNumericUpDown)).BeginInit();
            this.timeTabPage.SuspendLayout();
            this.dateTabPage.SuspendLayout();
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
            this.formatsListBox.IntegralHeight = false;
            this.formatsListBox.Items.AddRange(new object[] {
            "General",
            "Number",
            "Currency",
            "Date",
            "Time",
            "Percentage",
            "Custom"});
            this.lp.SetLocalization(this.formatsListBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.formatsListBox.Location = new System.Drawing.Point(3, 16);
            this.formatsListBox.Name = "formatsListBox";
            this.formatsListBox.Size = new System.Drawing.Size(194, 381);
            this.formatsListBox.TabIndex = 0;
            this.formatsListBox.SelectedIndexChanged += new System.EventHandler(this.formatsListBox_SelectedIndexChanged);
            // 
            // formatGroupBox
            // 
            this.formatGroupBox.AutoSize = true;
            this.formatGroupBox.Controls.Add(this.formatsListBox);
            this.formatGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formatGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lp.SetLocalization(this.formatGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "Formats", "Text", "Formats")}))));
            this.formatGroupBox.Location = new System.Drawing.Point(0, 0);
            this.formatGroupBox.Name = "formatGroupBox";
            this.formatGroupBox.Size = new System.Drawing.Size(200, 400);
            this.formatGroupBox.TabIndex = 0;
            this.formatGroupBox.TabStop = false;
            this.formatGroupBox.Text = "Formats";
            // 
            // exampleGroupBox
            // 
            this.exampleGroupBox.AutoSize = true;
            this.exampleGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.exampleGroupBox.Controls.Add(this.sampleLabel);
            this.exampleGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exampleGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lp.SetLocalization(this.exampleGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "Sample", "Text", "Sample")}))));
            this.exampleGroupBox.Location = new System.Drawing.Point(3, 3);
            this.exampleGroupBox.Name = "exampleGroupBox";
            this.exampleGroupBox.Size = new System.Drawing.Size(390, 32);
            this.exampleGroupBox.TabIndex = 0;
            this.exampleGroupBox.TabStop = false;
            this.exampleGroupBox.Text = "Sample";
            // 
            // sampleLabel
            // 
            this.sampleLabel.AutoSize = true;
            this.sampleLabel.ControlMinWidth = 0;
            this.sampleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sampleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.sampleLabel.LinkControl = null;
            this.lp.SetLocalization(this.sampleLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.sampleLabel.Location = new System.Drawing.Point(3, 16);
            this.sampleLabel.Margin = new System.Windows.Forms.Padding(12, 6, 3, 6);
            this.sampleLabel.Name = "sampleLabel";
            this.sampleLabel.Size = new System.Drawing.Size(28, 13);
            this.sampleLabel.TabIndex = 0;
            this.sampleLabel.Text = "Text";
            this.sampleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // propertiesGroupBox
            // 
            this.propertiesGroupBox.AutoSize = true;
            this.propertiesGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.propertiesGroupBox.Controls.Add(this.formatTabControl);
            this.propertiesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lp.SetLocalization(this.propertiesGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "Properties", "Text", "Properties")}))));
            this.propertiesGroupBox.Location = new System.Drawing.Point(3, 41);
            this.propertiesGroupBox.Name = "propertiesGroupBox";
            this.propertiesGroupBox.Size = new System.Drawing.Size(390, 356);
            this.propertiesGroupBox.TabIndex = 1;
            this.propertiesGroupBox.TabStop = false;
            this.propertiesGroupBox.Text = "Properties";
            // 
            // formatTabControl
            // 
            this.formatTabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.formatTabControl.Controls.Add(this.generalTabPage);
            this.formatTabControl.Controls.Add(this.currencyTabPage);
            this.formatTabControl.Controls.Add(this.numberTabPage);
            this.formatTabControl.Controls.Add(this.percentageTabPage);
            this.formatTabControl.Controls.Add(this.timeTabPage);
            this.formatTabControl.Controls.Add(this.dateTabPage);
            this.formatTabControl.Controls.Add(this.customTabPage);
            this.formatTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formatTabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.formatTabControl.ItemSize = new System.Drawing.Size(20, 20);
            this.lp.SetLocalization(this.formatTabControl, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.formatTabControl.Location = new System.Drawing.Point(3, 16);
            this.formatTabControl.Multiline = true;
            this.formatTabControl.Name = "formatTabControl";
            this.formatTabControl.SelectedIndex = 0;
            this.formatTabControl.Size = new System.Drawing.Size(384, 337);
            this.formatTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.formatTabControl.TabIndex = 0;
            this.formatTabControl.SelectedIndexChanged += new System.EventHandler(this.formatTabControl_SelectedIndexChanged);
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.generalLabel);
            this.lp.SetLocalization(this.generalTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.generalTabPage.Location = new System.Drawing.Point(4, 24);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Size = new System.Drawing.Size(376, 309);
            this.generalTabPage.TabIndex = 0;
            // 
            // generalLabel
            // 
            this.generalLabel.ControlMinWidth = 0;
            this.generalLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.generalLabel.LinkControl = null;
            this.lp.SetLocalization(this.generalLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "UsesLocalSettings", "Text", "Uses local settings")}))));
            this.generalLabel.Location = new System.Drawing.Point(8, 8);
            this.generalLabel.Name = "generalLabel";
            this.generalLabel.Size = new System.Drawing.Size(291, 285);
            this.generalLabel.TabIndex = 0;
            this.generalLabel.Text = "Uses local settings";
            // 
            // currencyTabPage
            // 
            this.currencyTabPage.Controls.Add(this.tableLayoutPanel2);
            this.lp.SetLocalization(this.currencyTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.currencyTabPage.Location = new System.Drawing.Point(4, 24);
            this.currencyTabPage.Name = "currencyTabPage";
            this.currencyTabPage.Size = new System.Drawing.Size(376, 309);
            this.currencyTabPage.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.currencyUseLocalSettingCheckBox, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.currencyPanel, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel2, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(376, 309);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // currencyUseLocalSettingCheckBox
            // 
            this.currencyUseLocalSettingCheckBox.AutoSize = true;
            this.currencyUseLocalSettingCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lp.SetLocalization(this.currencyUseLocalSettingCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "UseLocalSettings", "Text", "Use local settings")}))));
            this.currencyUseLocalSettingCheckBox.Location = new System.Drawing.Point(3, 3);
            this.currencyUseLocalSettingCheckBox.Name = "currencyUseLocalSettingCheckBox";
            this.currencyUseLocalSettingCheckBox.Size = new System.Drawing.Size(115, 18);
            this.currencyUseLocalSettingCheckBox.TabIndex = 0;
            this.currencyUseLocalSettingCheckBox.Text = "Use local settings";
            this.currencyUseLocalSettingCheckBox.CheckedChanged += new System.EventHandler(this.currencyUseLocalSettingCheckBox_CheckedChanged);
            // 
            // currencyPanel
            // 
            this.currencyPanel.Controls.Add(this.tableLayoutPanel1);
            this.currencyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.currencyPanel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.currencyPanel.Location = new System.Drawing.Point(3, 27);
            this.currencyPanel.Name = "currencyPanel";
            this.currencyPanel.Size = new System.Drawing.Size(370, 279);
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
            this.lp.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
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
            this.tableLayoutPanel1.Size = new System.Drawing.Size(370, 279);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // negativePatternLabel
            // 
            this.negativePatternLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.negativePatternLabel.AutoSize = true;
            this.negativePatternLabel.ControlMinWidth = 64;
            this.negativePatternLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.negativePatternLabel.LinkControl = this.currencyNegativePatternComboBox;
            this.lp.SetLocalization(this.negativePatternLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "NegativePattern", "Text", "Negative pattern")}))));
            this.negativePatternLabel.Location = new System.Drawing.Point(49, 139);
            this.negativePatternLabel.Name = "negativePatternLabel";
            this.negativePatternLabel.Size = new System.Drawing.Size(86, 13);
            this.negativePatternLabel.TabIndex = 10;
            this.negativePatternLabel.Text = "Negative pattern";
            this.negativePatternLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // currencyNegativePatternComboBox
            // 
            this.currencyNegativePatternComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currencyNegativePatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currencyNegativePatternComboBox.DropDownWidth = 56;
            this.currencyNegativePatternComboBox.ItemHeight = 13;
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
            this.lp.SetLocalization(this.currencyNegativePatternComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.currencyNegativePatternComboBox.Location = new System.Drawing.Point(141, 135);
            this.currencyNegativePatternComboBox.Name = "currencyNegativePatternComboBox";
            this.currencyNegativePatternComboBox.Size = new System.Drawing.Size(226, 21);
            this.currencyNegativePatternComboBox.TabIndex = 11;
            this.currencyNegativePatternComboBox.SelectedIndexChanged += new System.EventHandler(this.negativePatternComboBox_SelectedIndexChanged);
            // 
            // positivePatternLabel
            // 
            this.positivePatternLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.positivePatternLabel.AutoSize = true;
            this.positivePatternLabel.ControlMinWidth = 54;
            this.positivePatternLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.positivePatternLabel.LinkControl = this.currencyPositivePatternComboBox;
            this.lp.SetLocalization(this.positivePatternLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "PositivePattern", "Text", "Positive pattern")}))));
            this.positivePatternLabel.Location = new System.Drawing.Point(55, 112);
            this.positivePatternLabel.Name = "positivePatternLabel";
            this.positivePatternLabel.Size = new System.Drawing.Size(80, 13);
            this.positivePatternLabel.TabIndex = 8;
            this.positivePatternLabel.Text = "Positive pattern";
            this.positivePatternLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.lp.SetLocalization(this.currencyPositivePatternComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.currencyPositivePatternComboBox.Location = new System.Drawing.Point(141, 108);
            this.currencyPositivePatternComboBox.Name = "currencyPositivePatternComboBox";
            this.currencyPositivePatternComboBox.Size = new System.Drawing.Size(226, 21);
            this.currencyPositivePatternComboBox.TabIndex = 9;
            this.currencyPositivePatternComboBox.SelectedIndexChanged += new System.EventHandler(this.positivePatternComboBox_SelectedIndexChanged);
            // 
            // currencySymbolLabel
            // 
            this.currencySymbolLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.currencySymbolLabel.AutoSize = true;
            this.currencySymbolLabel.ControlMinWidth = 40;
            this.currencySymbolLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.currencySymbolLabel.LinkControl = this.currencySymbolComboBox;
            this.lp.SetLocalization(this.currencySymbolLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "CurrencySymbol", "Text", "Currency symbol")}))));
            this.currencySymbolLabel.Location = new System.Drawing.Point(51, 85);
            this.currencySymbolLabel.Name = "currencySymbolLabel";
            this.currencySymbolLabel.Size = new System.Drawing.Size(84, 13);
            this.currencySymbolLabel.TabIndex = 6;
            this.currencySymbolLabel.Text = "Currency symbol";
            this.currencySymbolLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // currencySymbolComboBox
            // 
            this.currencySymbolComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currencySymbolComboBox.DropDownWidth = 56;
            this.currencySymbolComboBox.Items.AddRange(new object[] {
            "$",
            "€"});
            this.lp.SetLocalization(this.currencySymbolComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.currencySymbolComboBox.Location = new System.Drawing.Point(141, 81);
            this.currencySymbolComboBox.Name = "currencySymbolComboBox";
            this.currencySymbolComboBox.Size = new System.Drawing.Size(226, 21);
            this.currencySymbolComboBox.TabIndex = 7;
            this.currencySymbolComboBox.Text = "$";
            this.currencySymbolComboBox.SelectedIndexChanged += new System.EventHandler(this.currencySymbolComboBox_SelectedIndexChanged);
            this.currencySymbolComboBox.TextChanged += new System.EventHandler(this.currencySymbolComboBox_TextChanged);
            // 
            // currencyThousandSeparatorCheckBox
            // 
            this.currencyThousandSeparatorCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.currencyThousandSeparatorCheckBox.AutoSize = true;
            this.currencyThousandSeparatorCheckBox.Checked = true;
            this.currencyThousandSeparatorCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.currencyThousandSeparatorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lp.SetLocalization(this.currencyThousandSeparatorCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "ThousandsSeparator", "Text", "Thousands separator")}))));
            this.currencyThousandSeparatorCheckBox.Location = new System.Drawing.Point(3, 56);
            this.currencyThousandSeparatorCheckBox.Name = "currencyThousandSeparatorCheckBox";
            this.currencyThousandSeparatorCheckBox.Size = new System.Drawing.Size(132, 18);
            this.currencyThousandSeparatorCheckBox.TabIndex = 4;
            this.currencyThousandSeparatorCheckBox.Text = "Thousands separator";
            this.currencyThousandSeparatorCheckBox.CheckedChanged += new System.EventHandler(this.currencyThousandSeparatorCheckBox_CheckedChanged);
            // 
            // currencyThousandSeparatorTextBox
            // 
            this.currencyThousandSeparatorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.currencyThousandSeparatorTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.currencyThousandSeparatorTextBox.Location = new System.Drawing.Point(141, 55);
            this.currencyThousandSeparatorTextBox.Name = "currencyThousandSeparatorTextBox";
            this.currencyThousandSeparatorTextBox.Size = new System.Drawing.Size(226, 20);
            this.currencyThousandSeparatorTextBox.TabIndex = 5;
            this.currencyThousandSeparatorTextBox.TextChanged += new System.EventHandler(this.currencyThousandSeparatorTextBox_TextChanged);
            // 
            // currencyDecimalSeparatorLabel
            // 
            this.currencyDecimalSeparatorLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.currencyDecimalSeparatorLabel.AutoSize = true;
            this.currencyDecimalSeparatorLabel.ControlMinWidth = 24;
            this.currencyDecimalSeparatorLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.currencyDecimalSeparatorLabel.LinkControl = this.currencyDecimalSeparatorTextBox;
            this.lp.SetLocalization(this.currencyDecimalSeparatorLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "DecimalSeparator", "Text", "Decimal separator")}))));
            this.currencyDecimalSeparatorLabel.Location = new System.Drawing.Point(43, 32);
            this.currencyDecimalSeparatorLabel.Name = "currencyDecimalSeparatorLabel";
            this.currencyDecimalSeparatorLabel.Size = new System.Drawing.Size(92, 13);
            this.currencyDecimalSeparatorLabel.TabIndex = 2;
            this.currencyDecimalSeparatorLabel.Text = "Decimal separator";
            this.currencyDecimalSeparatorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // currencyDecimalSeparatorTextBox
            // 
            this.currencyDecimalSeparatorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.currencyDecimalSeparatorTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.currencyDecimalSeparatorTextBox.Location = new System.Drawing.Point(141, 29);
            this.currencyDecimalSeparatorTextBox.Name = "currencyDecimalSeparatorTextBox";
            this.currencyDecimalSeparatorTextBox.Size = new System.Drawing.Size(226, 20);
            this.currencyDecimalSeparatorTextBox.TabIndex = 3;
            this.currencyDecimalSeparatorTextBox.Text = ".";
            this.currencyDecimalSeparatorTextBox.TextChanged += new System.EventHandler(this.currencyDecimalSeparatorTextBox_TextChanged);
            // 
            // currencyDecimalPlacesLabel
            // 
            this.currencyDecimalPlacesLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.currencyDecimalPlacesLabel.AutoSize = true;
            this.currencyDecimalPlacesLabel.ControlMinWidth = 40;
            this.currencyDecimalPlacesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.currencyDecimalPlacesLabel.LinkControl = null;
            this.lp.SetLocalization(this.currencyDecimalPlacesLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "DecimalPlaces", "Text", "Decimal places")}))));
            this.currencyDecimalPlacesLabel.Location = new System.Drawing.Point(56, 6);
            this.currencyDecimalPlacesLabel.Name = "currencyDecimalPlacesLabel";
            this.currencyDecimalPlacesLabel.Size = new System.Drawing.Size(79, 13);
            this.currencyDecimalPlacesLabel.TabIndex = 0;
            this.currencyDecimalPlacesLabel.Text = "Decimal places";
            this.currencyDecimalPlacesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // currencyDecimalPlacesNumericUpDown
            // 
            this.currencyDecimalPlacesNumericUpDown.AutoSize = true;
            this.currencyDecimalPlacesNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.currencyDecimalPlacesNumericUpDown, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.currencyDecimalPlacesNumericUpDown.Location = new System.Drawing.Point(141, 3);
            this.currencyDecimalPlacesNumericUpDown.Name = "currencyDecimalPlacesNumericUpDown";
            this.currencyDecimalPlacesNumericUpDown.Size = new System.Drawing.Size(226, 20);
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
            this.numberTabPage.Controls.Add(this.tableLayoutPanel3);
            this.lp.SetLocalization(this.numberTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.numberTabPage.Location = new System.Drawing.Point(4, 24);
            this.numberTabPage.Name = "numberTabPage";
            this.numberTabPage.Size = new System.Drawing.Size(376, 309);
            this.numberTabPage.TabIndex = 1;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.numberUseLocalSettingCheckBox, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.numberPanel, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel3, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(376, 309);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // numberUseLocalSettingCheckBox
            // 
            this.numberUseLocalSettingCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numberUseLocalSettingCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lp.SetLocalization(this.numberUseLocalSettingCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "UseLocalSettings", "Text", "Use local settings")}))));
            this.numberUseLocalSettingCheckBox.Location = new System.Drawing.Point(3, 3);
            this.numberUseLocalSettingCheckBox.Name = "numberUseLocalSettingCheckBox";
            this.numberUseLocalSettingCheckBox.Size = new System.Drawing.Size(370, 24);
            this.numberUseLocalSettingCheckBox.TabIndex = 0;
            this.numberUseLocalSettingCheckBox.Text = "Use local settings";
            this.numberUseLocalSettingCheckBox.CheckedChanged += new System.EventHandler(this.numberUseLocalSettingCheckBox_CheckedChanged);
            // 
            // numberPanel
            // 
            this.numberPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numberPanel.Controls.Add(this.tableLayoutPanel4);
            this.lp.SetLocalization(this.numberPanel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.numberPanel.Location = new System.Drawing.Point(3, 33);
            this.numberPanel.Name = "numberPanel";
            this.numberPanel.Size = new System.Drawing.Size(370, 273);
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
            this.lp.SetLocalization(this.tableLayoutPanel4, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(370, 273);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // numeralDecimalPlacecLabel
            // 
            this.numeralDecimalPlacecLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.numeralDecimalPlacecLabel.AutoSize = true;
            this.numeralDecimalPlacecLabel.ControlMinWidth = 40;
            this.numeralDecimalPlacecLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.numeralDecimalPlacecLabel.LinkControl = null;
            this.lp.SetLocalization(this.numeralDecimalPlacecLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "DecimalPlaces", "Text", "Decimal places")}))));
            this.numeralDecimalPlacecLabel.Location = new System.Drawing.Point(56, 6);
            this.numeralDecimalPlacecLabel.Name = "numeralDecimalPlacecLabel";
            this.numeralDecimalPlacecLabel.Size = new System.Drawing.Size(79, 13);
            this.numeralDecimalPlacecLabel.TabIndex = 0;
            this.numeralDecimalPlacecLabel.Text = "Decimal places";
            this.numeralDecimalPlacecLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numberNegativePatternComboBox
            // 
            this.numberNegativePatternComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numberNegativePatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.numberNegativePatternComboBox.DropDownWidth = 56;
            this.numberNegativePatternComboBox.ItemHeight = 13;
            this.numberNegativePatternComboBox.Items.AddRange(new object[] {
            "(n)",
            "-n",
            "- n",
            "n-",
            "n -"});
            this.lp.SetLocalization(this.numberNegativePatternComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.numberNegativePatternComboBox.Location = new System.Drawing.Point(141, 81);
            this.numberNegativePatternComboBox.Name = "numberNegativePatternComboBox";
            this.numberNegativePatternComboBox.Size = new System.Drawing.Size(226, 21);
            this.numberNegativePatternComboBox.TabIndex = 7;
            this.numberNegativePatternComboBox.SelectedIndexChanged += new System.EventHandler(this.numberNegativePatternComboBox_SelectedIndexChanged);
            // 
            // numberNegativePatternLabel
            // 
            this.numberNegativePatternLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.numberNegativePatternLabel.AutoSize = true;
            this.numberNegativePatternLabel.ControlMinWidth = 48;
            this.numberNegativePatternLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.numberNegativePatternLabel.LinkControl = this.numberNegativePatternComboBox;
            this.lp.SetLocalization(this.numberNegativePatternLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "NegativePattern", "Text", "Negative pattern")}))));
            this.numberNegativePatternLabel.Location = new System.Drawing.Point(49, 85);
            this.numberNegativePatternLabel.Name = "numberNegativePatternLabel";
            this.numberNegativePatternLabel.Size = new System.Drawing.Size(86, 13);
            this.numberNegativePatternLabel.TabIndex = 6;
            this.numberNegativePatternLabel.Text = "Negative pattern";
            this.numberNegativePatternLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numberDecimalSeparatorLabel
            // 
            this.numberDecimalSeparatorLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.numberDecimalSeparatorLabel.AutoSize = true;
            this.numberDecimalSeparatorLabel.ControlMinWidth = 24;
            this.numberDecimalSeparatorLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.numberDecimalSeparatorLabel.LinkControl = this.numberDecimalSeparatorTextBox;
            this.lp.SetLocalization(this.numberDecimalSeparatorLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "DecimalSeparator", "Text", "Decimal separator")}))));
            this.numberDecimalSeparatorLabel.Location = new System.Drawing.Point(43, 32);
            this.numberDecimalSeparatorLabel.Name = "numberDecimalSeparatorLabel";
            this.numberDecimalSeparatorLabel.Size = new System.Drawing.Size(92, 13);
            this.numberDecimalSeparatorLabel.TabIndex = 2;
            this.numberDecimalSeparatorLabel.Text = "Decimal separator";
            this.numberDecimalSeparatorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numberDecimalSeparatorTextBox
            // 
            this.numberDecimalSeparatorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.numberDecimalSeparatorTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.numberDecimalSeparatorTextBox.Location = new System.Drawing.Point(141, 29);
            this.numberDecimalSeparatorTextBox.Name = "numberDecimalSeparatorTextBox";
            this.numberDecimalSeparatorTextBox.Size = new System.Drawing.Size(226, 20);
            this.numberDecimalSeparatorTextBox.TabIndex = 3;
            this.numberDecimalSeparatorTextBox.Text = ".";
            this.numberDecimalSeparatorTextBox.TextChanged += new System.EventHandler(this.numberDecimalSeparatorTextBox_TextChanged);
            // 
            // numberThousandSeparatorTextBox
            // 
            this.numberThousandSeparatorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.numberThousandSeparatorTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.numberThousandSeparatorTextBox.Location = new System.Drawing.Point(141, 55);
            this.numberThousandSeparatorTextBox.Name = "numberThousandSeparatorTextBox";
            this.numberThousandSeparatorTextBox.Size = new System.Drawing.Size(226, 20);
            this.numberThousandSeparatorTextBox.TabIndex = 5;
            this.numberThousandSeparatorTextBox.TextChanged += new System.EventHandler(this.numberThousandSeparatorTextBox_TextChanged);
            // 
            // numberThousandSeparatorCheckBox
            // 
            this.numberThousandSeparatorCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.numberThousandSeparatorCheckBox.AutoSize = true;
            this.numberThousandSeparatorCheckBox.Checked = true;
            this.numberThousandSeparatorCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.numberThousandSeparatorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lp.SetLocalization(this.numberThousandSeparatorCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "ThousandsSeparator", "Text", "Thousands separator")}))));
            this.numberThousandSeparatorCheckBox.Location = new System.Drawing.Point(3, 56);
            this.numberThousandSeparatorCheckBox.Name = "numberThousandSeparatorCheckBox";
            this.numberThousandSeparatorCheckBox.Size = new System.Drawing.Size(132, 18);
            this.numberThousandSeparatorCheckBox.TabIndex = 4;
            this.numberThousandSeparatorCheckBox.Text = "Thousands separator";
            this.numberThousandSeparatorCheckBox.CheckedChanged += new System.EventHandler(this.numberThousandSeparatorCheckBox_CheckedChanged);
            // 
            // numberDecimalPlacesNumericUpDown
            // 
            this.numberDecimalPlacesNumericUpDown.AutoSize = true;
            this.numberDecimalPlacesNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.numberDecimalPlacesNumericUpDown, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.numberDecimalPlacesNumericUpDown.Location = new System.Drawing.Point(141, 3);
            this.numberDecimalPlacesNumericUpDown.Name = "numberDecimalPlacesNumericUpDown";
            this.numberDecimalPlacesNumericUpDown.Size = new System.Drawing.Size(226, 20);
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
            this.percentageTabPage.Controls.Add(this.tableLayoutPanel5);
            this.lp.SetLocalization(this.percentageTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.percentageTabPage.Location = new System.Drawing.Point(4, 24);
            this.percentageTabPage.Name = "percentageTabPage";
            this.percentageTabPage.Size = new System.Drawing.Size(376, 309);
            this.percentageTabPage.TabIndex = 5;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.percentageUseLocalSettingsCheckBox, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.percentagePanel, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel5, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(376, 309);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // percentageUseLocalSettingsCheckBox
            // 
            this.percentageUseLocalSettingsCheckBox.AutoSize = true;
            this.percentageUseLocalSettingsCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lp.SetLocalization(this.percentageUseLocalSettingsCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "UseLocalSettings", "Text", "Use local settings")}))));
            this.percentageUseLocalSettingsCheckBox.Location = new System.Drawing.Point(3, 3);
            this.percentageUseLocalSettingsCheckBox.Name = "percentageUseLocalSettingsCheckBox";
            this.percentageUseLocalSettingsCheckBox.Size = new System.Drawing.Size(115, 18);
            this.percentageUseLocalSettingsCheckBox.TabIndex = 0;
            this.percentageUseLocalSettingsCheckBox.Text = "Use local settings";
            this.percentageUseLocalSettingsCheckBox.CheckedChanged += new System.EventHandler(this.percentageUseLocalSettingsCheckBox_CheckedChanged);
            // 
            // percentagePanel
            // 
            this.percentagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.percentagePanel.Controls.Add(this.tableLayoutPanel6);
            this.lp.SetLocalization(this.percentagePanel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.percentagePanel.Location = new System.Drawing.Point(3, 27);
            this.percentagePanel.Name = "percentagePanel";
            this.percentagePanel.Size = new System.Drawing.Size(370, 279);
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
            this.lp.SetLocalization(this.tableLayoutPanel6, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 5;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(370, 279);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // percentNegativePatternComboBox
            // 
            this.percentNegativePatternComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.percentNegativePatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.percentNegativePatternComboBox.DropDownWidth = 56;
            this.percentNegativePatternComboBox.ItemHeight = 13;
            this.percentNegativePatternComboBox.Items.AddRange(new object[] {
            "-n %",
            "-n%",
            "-%n"});
            this.lp.SetLocalization(this.percentNegativePatternComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.percentNegativePatternComboBox.Location = new System.Drawing.Point(101, 82);
            this.percentNegativePatternComboBox.Name = "percentNegativePatternComboBox";
            this.percentNegativePatternComboBox.Size = new System.Drawing.Size(266, 21);
            this.percentNegativePatternComboBox.TabIndex = 7;
            this.percentNegativePatternComboBox.SelectedIndexChanged += new System.EventHandler(this.percentNegativePatternComboBox_SelectedIndexChanged);
            // 
            // percentageDecimalPlacesLabel
            // 
            this.percentageDecimalPlacesLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.percentageDecimalPlacesLabel.AutoSize = true;
            this.percentageDecimalPlacesLabel.ControlMinWidth = 48;
            this.percentageDecimalPlacesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.percentageDecimalPlacesLabel.LinkControl = null;
            this.lp.SetLocalization(this.percentageDecimalPlacesLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "DecimalPlaces", "Text", "Decimal places")}))));
            this.percentageDecimalPlacesLabel.Location = new System.Drawing.Point(16, 6);
            this.percentageDecimalPlacesLabel.Name = "percentageDecimalPlacesLabel";
            this.percentageDecimalPlacesLabel.Size = new System.Drawing.Size(79, 13);
            this.percentageDecimalPlacesLabel.TabIndex = 0;
            this.percentageDecimalPlacesLabel.Text = "Decimal places";
            this.percentageDecimalPlacesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // percentNegativePatternLabel
            // 
            this.percentNegativePatternLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.percentNegativePatternLabel.AutoSize = true;
            this.percentNegativePatternLabel.ControlMinWidth = 48;
            this.percentNegativePatternLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.percentNegativePatternLabel.LinkControl = this.percentNegativePatternComboBox;
            this.lp.SetLocalization(this.percentNegativePatternLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "NegativePattern", "Text", "Negative pattern")}))));
            this.percentNegativePatternLabel.Location = new System.Drawing.Point(9, 86);
            this.percentNegativePatternLabel.Name = "percentNegativePatternLabel";
            this.percentNegativePatternLabel.Size = new System.Drawing.Size(86, 13);
            this.percentNegativePatternLabel.TabIndex = 6;
            this.percentNegativePatternLabel.Text = "Negative pattern";
            this.percentNegativePatternLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // percentageDecimalSeparatorTextBox
            // 
            this.percentageDecimalSeparatorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.percentageDecimalSeparatorTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.percentageDecimalSeparatorTextBox.Location = new System.Drawing.Point(101, 29);
            this.percentageDecimalSeparatorTextBox.Name = "percentageDecimalSeparatorTextBox";
            this.percentageDecimalSeparatorTextBox.Size = new System.Drawing.Size(266, 20);
            this.percentageDecimalSeparatorTextBox.TabIndex = 3;
            this.percentageDecimalSeparatorTextBox.Text = ".";
            this.percentageDecimalSeparatorTextBox.TextChanged += new System.EventHandler(this.percentageDecimalSeparatorTextBox_TextChanged);
            // 
            // percentPositiveLabel
            // 
            this.percentPositiveLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.percentPositiveLabel.AutoSize = true;
            this.percentPositiveLabel.ControlMinWidth = 48;
            this.percentPositiveLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.percentPositiveLabel.LinkControl = this.percentPositivePatternComboBox;
            this.lp.SetLocalization(this.percentPositiveLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "PositivePattern", "Text", "Positive pattern")}))));
            this.percentPositiveLabel.Location = new System.Drawing.Point(15, 59);
            this.percentPositiveLabel.Name = "percentPositiveLabel";
            this.percentPositiveLabel.Size = new System.Drawing.Size(80, 13);
            this.percentPositiveLabel.TabIndex = 4;
            this.percentPositiveLabel.Text = "Positive pattern";
            this.percentPositiveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.lp.SetLocalization(this.percentPositivePatternComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.percentPositivePatternComboBox.Location = new System.Drawing.Point(101, 55);
            this.percentPositivePatternComboBox.Name = "percentPositivePatternComboBox";
            this.percentPositivePatternComboBox.Size = new System.Drawing.Size(266, 21);
            this.percentPositivePatternComboBox.TabIndex = 5;
            this.percentPositivePatternComboBox.SelectedIndexChanged += new System.EventHandler(this.percentPositivePatternComboBox_SelectedIndexChanged);
            // 
            // percentageDecimalSeparatorLabel
            // 
            this.percentageDecimalSeparatorLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.percentageDecimalSeparatorLabel.AutoSize = true;
            this.percentageDecimalSeparatorLabel.ControlMinWidth = 24;
            this.percentageDecimalSeparatorLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.percentageDecimalSeparatorLabel.LinkControl = this.percentageDecimalSeparatorTextBox;
            this.lp.SetLocalization(this.percentageDecimalSeparatorLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "DecimalSeparator", "Text", "Decimal separator")}))));
            this.percentageDecimalSeparatorLabel.Location = new System.Drawing.Point(3, 32);
            this.percentageDecimalSeparatorLabel.Name = "percentageDecimalSeparatorLabel";
            this.percentageDecimalSeparatorLabel.Size = new System.Drawing.Size(92, 13);
            this.percentageDecimalSeparatorLabel.TabIndex = 2;
            this.percentageDecimalSeparatorLabel.Text = "Decimal separator";
            this.percentageDecimalSeparatorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // percentageDecimalPlacesNumericUpDown
            // 
            this.percentageDecimalPlacesNumericUpDown.AutoSize = true;
            this.percentageDecimalPlacesNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.percentageDecimalPlacesNumericUpDown, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.percentageDecimalPlacesNumericUpDown.Location = new System.Drawing.Point(101, 3);
            this.percentageDecimalPlacesNumericUpDown.Name = "percentageDecimalPlacesNumericUpDown";
            this.percentageDecimalPlacesNumericUpDown.Size = new System.Drawing.Size(266, 20);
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
            this.timeTabPage.Controls.Add(this.timeListBox);
            this.lp.SetLocalization(this.timeTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.timeTabPage.Location = new System.Drawing.Point(4, 24);
            this.timeTabPage.Name = "timeTabPage";
            this.timeTabPage.Size = new System.Drawing.Size(376, 309);
            this.timeTabPage.TabIndex = 4;
            // 
            // timeListBox
            // 
            this.timeListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timeListBox.IntegralHeight = false;
            this.timeListBox.Items.AddRange(new object[] {
            "t",
            "T",
            "H:mm",
            "hh:mm"});
            this.lp.SetLocalization(this.timeListBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.timeListBox.Location = new System.Drawing.Point(0, 0);
            this.timeListBox.Name = "timeListBox";
            this.timeListBox.Size = new System.Drawing.Size(360, 244);
            this.timeListBox.TabIndex = 0;
            this.timeListBox.SelectedIndexChanged += new System.EventHandler(this.timeListBox_SelectedIndexChanged);
            // 
            // dateTabPage
            // 
            this.dateTabPage.Controls.Add(this.dateListBox);
            this.lp.SetLocalization(this.dateTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.dateTabPage.Location = new System.Drawing.Point(4, 24);
            this.dateTabPage.Name = "dateTabPage";
            this.dateTabPage.Size = new System.Drawing.Size(376, 309);
            this.dateTabPage.TabIndex = 3;
            // 
            // dateListBox
            // 
            this.dateListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dateListBox.IntegralHeight = false;
            this.dateListBox.Items.AddRange(new object[] {
            "d",
            "D",
            "f",
            "F",
            "dd/MM/yy",
            "dd/MM/yyyy"});
            this.lp.SetLocalization(this.dateListBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.dateListBox.Location = new System.Drawing.Point(0, 0);
            this.dateListBox.Name = "dateListBox";
            this.dateListBox.Size = new System.Drawing.Size(360, 278);
            this.dateListBox.TabIndex = 0;
            this.dateListBox.SelectedIndexChanged += new System.EventHandler(this.dateListBox_SelectedIndexChanged);
            // 
            // customTabPage
            // 
            this.customTabPage.Controls.Add(this.tableLayoutPanel7);
            this.lp.SetLocalization(this.customTabPage, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.customTabPage.Location = new System.Drawing.Point(4, 24);
            this.customTabPage.Name = "customTabPage";
            this.customTabPage.Size = new System.Drawing.Size(376, 309);
            this.customTabPage.TabIndex = 7;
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
            this.lp.SetLocalization(this.tableLayoutPanel7, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(376, 309);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // customFormatMaskListBox
            // 
            this.tableLayoutPanel7.SetColumnSpan(this.customFormatMaskListBox, 2);
            this.customFormatMaskListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customFormatMaskListBox.IntegralHeight = false;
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
            this.lp.SetLocalization(this.customFormatMaskListBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.customFormatMaskListBox.Location = new System.Drawing.Point(3, 29);
            this.customFormatMaskListBox.Name = "customFormatMaskListBox";
            this.customFormatMaskListBox.Size = new System.Drawing.Size(370, 277);
            this.customFormatMaskListBox.TabIndex = 2;
            this.customFormatMaskListBox.SelectedIndexChanged += new System.EventHandler(this.customFormatMaskListBox_SelectedIndexChanged);
            // 
            // formatMaskTextBox
            // 
            this.formatMaskTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.formatMaskTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            
            }))));
            this.formatMaskTextBox.Location = new System.Drawing.Point(76, 3);
            this.formatMaskTextBox.Name = "formatMaskTextBox";
            this.formatMaskTextBox.Size = new System.Drawing.Size(297, 20);
            this.formatMaskTextBox.TabIndex = 1;
            // 
            // customFormatMaskLabel
            // 
            this.customFormatMaskLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.customFormatMaskLabel.AutoSize = true;
            this.customFormatMaskLabel.ControlMinWidth = 0;
            this.customFormatMaskLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.customFormatMaskLabel.LinkControl = this.formatMaskTextBox;
            this.lp.SetLocalization(this.customFormatMaskLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Framework.Text.Design.FormatEditorControl", "FormatMask", "Text", "Format mask")}))));
            this.customFormatMaskLabel.Location = new System.Drawing.Point(3, 6);
            this.customFormatMaskLabel.Name = "customFormatMaskLabel";
            this.customFormatMaskLabel.Size = new System.Drawing.Size(67, 13);
            this.customFormatMaskLabel.TabIndex = 0;
            this.customFormatMaskLabel.Text = "Format mask";
            // 
            // lp
            // 
            this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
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
            this.lp.SetLocalization(this.tableLayoutPanel8, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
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
            this.lp.SetLocalization(this.splitContainer1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.formatGroupBox);
            this.lp.SetLocalization(this.splitContainer1.Panel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel8);
            this.lp.SetLocalization(this.splitContainer1.Panel2, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.splitContainer1.Size = new System.Drawing.Size(600, 400);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 4;
            // 
            // FormatEditorControl
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.splitContainer1);
            this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, ((System.Collections.IList)(new GarteTo.Framework.Localization.LocalizationBind[] {
            }))));
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FormatEditorControl";
            this.Size = new System.Drawing.Size(600, 400);
            this.VisibleChanged += new System.EventHandler(this.FormatEditorControl_VisibleChanged);
            this.formatGroupBox.ResumeLayout(false);
            this.exampleGroupBox.ResumeLayout(false);
            this.exampleGroupBox.PerformLayout();
            this.propertiesGroupBox.ResumeLayout(false);
            this.formatTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.currencyTabPage.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.currencyPanel.ResumeLayout(false);
            this.currencyPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currencyDecimalPlacesNumericUpDown)).EndInit();
            this.numberTabPage.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.numberPanel.ResumeLayout(false);
            this.numberPanel.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberDecimalPlacesNumericUpDown)).EndInit();
            this.percentageTabPage.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.percentagePanel.ResumeLayout(false);
            this.percentagePanel.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.percentageDecimalPlacesNumericUpDown)).EndInit();
            this.timeTabPage.ResumeLayout(false);
            this.dateTabPage.ResumeLayout(false);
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

        /// <summary>
        /// Each get builds a new TextFormat from the controls, so changes made to the returned
        /// object do not reach the editor. Setting null loads the defaults of new TextFormat().
        /// </summary>
        public TextFormat TextFormat
        {
            get { return MakeTextFormat(); }
            set
            {
                if (value == null)
                {
                    SetControlsValue(new TextFormat());
                    return;
                }
                SetControlsValue(value);
            }
        }

        /// <summary>
        /// Order matters: GetData fills the controls first, so the list selection made by
        /// SelectFormatPage and the final UpdateControls both produce a sample built from the new
        /// values.
        /// </summary>
        private void SetControlsValue(TextFormat tf)
        {
            GetData(tf);
            SelectFormatPage(tf);
            UpdateControls();
        }

        /// <summary>
        /// Each assignment can raise the control's change event and rerun UpdateControls while the
        /// controls still mix old and new values; the last run, from SetControlsValue, sees them
        /// all. Values a control cannot hold throw. NumericUpDown rejects a DecimalPlaces outside
        /// its Minimum and Maximum, and a ComboBox rejects a pattern index beyond its item count,
        /// while -1 clears the selection.
        /// </summary>
        private void GetData(TextFormat tf)
        {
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
            // IndexOf returns -1 for a mask not in the list, which clears that list's selection.
            // For example, a mask of "D" selects item 1 in dateListBox and nothing in timeListBox.
            dateListBox.SelectedIndex = dateListBox.Items.IndexOf(tf.FormatMask);
            timeListBox.SelectedIndex = timeListBox.Items.IndexOf(tf.FormatMask);
            customFormatMaskListBox.SelectedIndex = customFormatMaskListBox.Items.IndexOf(tf.FormatMask);
            // Must follow the list selection above. Selecting a custom mask copies the list text
            // into this box, and this line then restores the exact mask, including one the list
            // does not contain.
            formatMaskTextBox.Text = tf.FormatMask;
            // Each pattern number is used directly as a combo position; for example,
            // CurrencyNegativePattern 1 selects "-$n", so the combo order must match the
            // numbering.
            currencyPositivePatternComboBox.SelectedIndex = tf.CurrencyPositivePattern;
            currencyNegativePatternComboBox.SelectedIndex = tf.CurrencyNegativePattern;
            numberNegativePatternComboBox.SelectedIndex = tf.NumberNegativePattern;
            percentPositivePatternComboBox.SelectedIndex = tf.PercentPositivePattern;
            percentNegativePatternComboBox.SelectedIndex = tf.PercentNegativePattern;
        }

        /// <summary>
        /// Selects the list entry whose descriptor has the format's style. A style with no
        /// descriptor clears the selection, and MakeTextFormat and UpdateSample then find no
        /// descriptor.
        /// </summary>
        private void SelectFormatPage(TextFormat tf )
        {
            var desc = this.TextFormatDescriptors.Find(p => p.TextFormatStyle == tf.FormatStyle);
            if (desc != null)
                formatsListBox.SelectedIndex = desc.Index;
            else
                formatsListBox.SelectedIndex = -1;
        }

        /// <summary>
        /// Starts from a new TextFormat and copies in only the settings of the selected style;
        /// fields belonging to other styles keep the defaults of new TextFormat(). With no list
        /// selection, or for General, which has no case, the defaults are returned unchanged.
        /// </summary>
        private TextFormat MakeTextFormat()
        {
            var tf = new TextFormat();

            var desc = this.TextFormatDescriptors.Find(p => p.Index == formatsListBox.SelectedIndex);
            if (desc != null)
            {
                switch (desc.TextFormatStyle)
                {
                    case TextFormatStyle.Number:
                        tf.FormatStyle = TextFormatStyle.Number;
                        try
                        {
                            // If reading or converting the up-down value throws, the error is
                            // logged at debug level and the result falls back to 2 places.
                            tf.DecimalPlaces = (int)numberDecimalPlacesNumericUpDown.Value;
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteDebug("Cannot set decimal places " + ex.ToString());
                            tf.DecimalPlaces = 2;
                        }

                        tf.DecimalSeparator = numberDecimalSeparatorTextBox.Text;
                        tf.GroupSeparator = numberThousandSeparatorTextBox.Text;
                        tf.UseCultureSettings = numberUseLocalSettingCheckBox.Checked;
                        tf.UseGroupSeparator = numberThousandSeparatorCheckBox.Checked;
                        // Number, Currency and Percentage clear the mask, so results of these
                        // styles never carry one.
                        tf.FormatMask = "";
                        // SelectedIndex is -1 when no pattern is picked, and that value is stored
                        // as the pattern unchanged.
                        tf.NumberNegativePattern = numberNegativePatternComboBox.SelectedIndex;
                        break;

                    case TextFormatStyle.Currency:
                        tf.FormatStyle = TextFormatStyle.Currency;
                        try
                        {
                            tf.DecimalPlaces = (int)currencyDecimalPlacesNumericUpDown.Value;
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteDebug("Cannot set decimal places " + ex.ToString());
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

                    case TextFormatStyle.Date:
                        tf.FormatStyle = TextFormatStyle.Date;
                        // With nothing picked, the first mask is selected on the list itself and
                        // then used, so a Date result always carries a mask.
                        if (dateListBox.SelectedIndex == -1) dateListBox.SelectedIndex = 0;
                        tf.FormatMask = (string)dateListBox.SelectedItem;
                        break;

                    case TextFormatStyle.Time:
                        tf.FormatStyle = TextFormatStyle.Time;
                        if (timeListBox.SelectedIndex == -1) timeListBox.SelectedIndex = 0;
                        tf.FormatMask = (string)timeListBox.SelectedItem;
                        break;

                    case TextFormatStyle.Percentage:
                        tf.FormatStyle = TextFormatStyle.Percentage;
                        try
                        {
                            tf.DecimalPlaces = (int)percentageDecimalPlacesNumericUpDown.Value;
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteDebug("Cannot set decimal places " + ex.ToString());
                            tf.DecimalPlaces = 2;
                        }

                        tf.DecimalSeparator = percentageDecimalSeparatorTextBox.Text;
                        tf.UseCultureSettings = percentageUseLocalSettingsCheckBox.Checked;
                        tf.PercentPositivePattern = percentPositivePatternComboBox.SelectedIndex;
                        tf.PercentNegativePattern = percentNegativePatternComboBox.SelectedIndex;
                        tf.FormatMask = "";
                        break;

                    case TextFormatStyle.Custom:
                        tf.FormatStyle = TextFormatStyle.Custom;
                        // Custom reads the text box rather than the list, so a typed mask wins
                        // over whatever the list shows.
                        tf.FormatMask = formatMaskTextBox.Text;
                        break;

                }
            }
            return tf;
        }

        /// <summary>
        /// Picks a sample value that suits the selected style: a double for Number, a decimal for
        /// Currency and a fraction for Percentage. It writes the value formatted by
        /// TextFormat.FormatValue into sampleLabel. Styles without a case, such as General, keep
        /// the localized sample word; with no selection the sample is an empty string.
        /// </summary>
        private void UpdateSample()
        {   
            object value = Language.CurrentLanguage.GetString("Framework.Text.Design.FormatEditorControl", "SampleText", "text");

            var desc = this.TextFormatDescriptors.Find(p => p.Index == formatsListBox.SelectedIndex);
            if (desc!=null)
            {
                switch (desc.TextFormatStyle)
                {
                    case TextFormatStyle.Number:
                        value = 123456.345;
                        break;

                    case TextFormatStyle.Currency:
                        value = 123456.345m;
                        break;

                    case TextFormatStyle.Date:
                        value = new DateTime(2002, 11, 5);
                        break;

                    case TextFormatStyle.Time:
                        value = "15:55";
                        break;

                    case TextFormatStyle.Percentage:
                        value = 0.3456789;
                        break;

                    case TextFormatStyle.Custom:
                        value = String.Empty;
                        break;

                }
            }
            else
                value = "";

            sampleLabel.Text = TextFormat.FormatValue(value);
            // Update repaints the label at once rather than waiting for the message loop, so the
            // sample follows each edit immediately.
            sampleLabel.Update();
        }

        /// <summary>
        /// Shows the tab page tied to the chosen list entry. An index with no descriptor, such as
        /// -1, leaves the current page in place but still refreshes the panels and the sample.
        /// </summary>
        private void SetFormatStyle(int index)
        {
            var desc = this.TextFormatDescriptors.Find(p=>p.Index == index);

            if (desc != null)
            {
                TextFormat.FormatStyle = desc.TextFormatStyle;
                formatTabControl.SelectedTab = desc.TabPage;
            }

            UpdateControls();
        }

        /// <summary>
        /// Each settings panel is enabled only while its "use local settings" box is clear. The
        /// sample is redrawn on every call, and almost every handler below ends here.
        /// </summary>
        private void UpdateControls()
        {
            numberPanel.Enabled = !numberUseLocalSettingCheckBox.Checked;
            currencyPanel.Enabled = !currencyUseLocalSettingCheckBox.Checked;
            percentagePanel.Enabled = !percentageUseLocalSettingsCheckBox.Checked;
            UpdateSample();
        }

        private void formatsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFormatStyle(formatsListBox.SelectedIndex);
        }

        private void FormatEditorControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // With SizeMode Fixed, an ItemSize one pixel high collapses the tab headers. Pages
                // then change only through formatsListBox and SetFormatStyle.
                formatTabControl.ItemSize = new Size(0, 1);
                UpdateControls();
            }
        }

        private void currencyUseLocalSettingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void currencyDecimalSeparatorTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void currencyThousandSeparatorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void currencyThousandSeparatorTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void currencySymbolComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void currencyDecimalPlacesComboBox_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void numberUseLocalSettingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void numberDecimalPlacesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void numberDecimalSeparatorTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void numberThousandSeparatorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void numberThousandSeparatorTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void percentageUseLocalSettingsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void percentageDecimalPlacesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void percentageDecimalSeparatorTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void updateSampleButton_Click(object sender, EventArgs e)
        {
            UpdateSample();
        }

        private void dateListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void dateFormatMaskTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void timeListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Copies the picked mask into formatMaskTextBox, which is where MakeTextFormat reads the
        /// Custom mask.
        /// </summary>
        private void customFormatMaskListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            formatMaskTextBox.Text = customFormatMaskListBox.Text;
            UpdateControls();
        }

        private void formatMaskTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void formatTabControl_SelectedIndexChanged(object sender, EventArgs e)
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
        /// Wired to all three decimal-places up-downs in InitializeComponent, not only the number
        /// one.
        /// </summary>
        private void numberDecimalPlacesNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Calls lp.Localize after the base load. By this point InitializeComponent has registered
        /// every SetLocalization bind.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lp.Localize();
        }
    }
}
