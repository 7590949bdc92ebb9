/*
 * A WinForms control that edits a report wizard's common settings: title, measure unit, style
 * sheet, script language, paper kind, custom page size, orientation and page numbers. The combo
 * lists are filled once at construction. Assigning Wizard pushes its values into the controls.
 * Reading Wizard first writes the control values back, so the getter changes the wizard. Enum and
 * unit combos hold EnumValue items that pair an invariant Name with display text, and selection is
 * found by that Name. The custom size is shown in the chosen measure unit but stored in the
 * internal unit.
 */
namespace GarteTo.Reporting.Wizards
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.IO;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Toolkit;
    using GarteTo.Framework.Drawing;
    using GarteTo.Framework.Localization;
    using GarteTo.Framework.Windows.Forms;
    using GarteTo.Reporting.DOM;
    using GarteTo.Framework.Serialization;
    using GarteTo.Framework.Logging;

    internal class ModernCommonWizardControl : UserControl
    {
        #region Private Members

        /// <summary>
        /// Wizard being edited; while null, UpdateControls and UpdateWizard do nothing.
        /// </summary>
        private CommonWizard wizard;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private KryptonGroupBox reportTitleGroupBox;
        private KryptonGroupBox paperGroupBox;
        private TableLayoutPanel tableLayoutPanel2;
        private KryptonGroupBox paperKindGroupBox;
        private TableLayoutPanel tableLayoutPanel3;
        private KryptonLabel standardPageSizeLabel;
        private KryptonLabel customPageSizeLabel;
        private KryptonGroupBox orientationGroupBox;
        private TableLayoutPanel tableLayoutPanel4;
        private KryptonRadioButton portraitRradioButton;
        private KryptonGroupBox pageNumberGroupBox;
        private TableLayoutPanel tableLayoutPanel5;
        private KryptonLabel pageNumberPositionLabel;
        private KryptonLabel pageNumberAlignLabel;
        private KryptonTextBox customPageSizeTextBox;
        private KryptonRadioButton landscapeRadioButton;
        private KryptonComboBox paperKindComboBox;
        private KryptonComboBox pageNumberPositionComboBox;
        private KryptonComboBox pageNumberAlignComboBox;
        private TableLayoutPanel tableLayoutPanel6;
        private KryptonCheckBox showTitleCheckBox;
        private KryptonLabel measureUnitLabel;
        private KryptonLabel scriptLanguageLabel;
        private KryptonLabel styleSheetLabel;
        private KryptonComboBox measureUnitComboBox;
        private KryptonComboBox styleSheetComboBox;
        private KryptonComboBox scriptLanguageComboBox;
        private KryptonTextBox titleTextBox;
        /// <summary>
        /// Localization provider; InitializeComponent registers its text bindings and the Load
        /// handler applies them.
        /// </summary>
        private LocalizationProvider lp;

        #endregion // Private Members

        #region Constructor

        public ModernCommonWizardControl()
        {
            this.InitializeComponent();
            this.Init();
        }

        #endregion // Constructor

        #region Public Members

        [Browsable(false)]
        public CommonWizard Wizard
        {
            // Reading flushes the controls into the wizard first, so each read replaces its style
            // sheet and can throw if a required combo has no selection.
            get
            {
                this.UpdateWizard();
                return this.wizard;
            }

            set
            {
                // Store first, because UpdateControls reads the wizard through this field.
                this.wizard = value;
                this.UpdateControls();
            }
        }

        #endregion // Public Members

        #region Private Members

        /// <summary>
        /// Lists the enum's TypeConverter standard values. Each item keeps the invariant name and
        /// shows the "Reporting.Enums" translation, falling back to the name. For example, A4 gets
        /// Name "A4" and shows the translated text or "A4".
        /// </summary>
        private void FillEnum( Type enumType, KryptonComboBox comboBox )
        {
            comboBox.Items.Clear();

            TypeConverter converter = TypeDescriptor.GetConverter(enumType);
            foreach ( Object val in converter.GetStandardValues() )
            {
                comboBox.Items.Add(new EnumValue(val.ToString(), Language.CurrentLanguage.GetString("Reporting.Enums", val.ToString(), val.ToString())));
            }
        }

        /// <summary>
        /// Items here are plain strings, not EnumValue, so lookups use Items.IndexOf and
        /// UpdateWizard casts to string. Custom is left out, so a wizard set to Custom gets no
        /// selection and keeps its script language when read back.
        /// </summary>
        private void FillScriptLanguage()
        {
            this.scriptLanguageComboBox.Items.Clear();

            foreach ( ScriptLanguage scriptLanguage in Enum.GetValues(typeof(ScriptLanguage)) )
            {
                if ( scriptLanguage != ScriptLanguage.Custom )
                {
                    this.scriptLanguageComboBox.Items.Add(scriptLanguage.ToString());
                }
            }
        }

        /// <summary>
        /// "None" is always index 0 and built-in sheet names follow. UpdateWizard treats index 0 or
        /// -1 as "use the default sheet".
        /// </summary>
        private void FillStyleSheetList()
        {
            this.styleSheetComboBox.Items.Clear();
            this.styleSheetComboBox.Items.Add("None");

            foreach ( string styleName in CommonWizard.BuildInStyleSheet )
            {
                this.styleSheetComboBox.Items.Add(styleName);
            }
        }

        /// <summary>
        /// The unit Name serves as both key and display text, so it is not localized.
        /// </summary>
        private void FillMeasureUnit()
        {
            this.measureUnitComboBox.Items.Clear();

            foreach ( Unit unit in Unit.GetStandardUnits() )
            {
                this.measureUnitComboBox.Items.Add(new EnumValue(unit.Name, unit.Name));
            }
        }

        /// <summary>
        /// Must run before any Wizard assignment, because UpdateControls selects items by searching
        /// these lists.
        /// </summary>
        private void Init()
        {
			this.FillEnum(typeof(PaperKind), this.paperKindComboBox);
			this.FillEnum(typeof(PageNumberAlign), this.pageNumberAlignComboBox);
			this.FillEnum(typeof(PageNumberPosition), this.pageNumberPositionComboBox);

            this.FillScriptLanguage();
            this.FillStyleSheetList();
            this.FillMeasureUnit();
		}

		/// <summary>
		/// Linear search over the invariant Name; every item must be an EnumValue or the cast
		/// throws. Returns -1 when absent, and setting SelectedIndex to -1 clears the selection.
		/// </summary>
		private int GetItemByName(KryptonComboBox comboBox, string name)
		{
			for (int i = 0; i < comboBox.Items.Count; i++)
			{
				if (((EnumValue)comboBox.Items[i]).Name == name)
					return i;
			}
			return -1;
		}

		private void UpdateControls()
		{
			if (this.wizard != null)
			{
                showTitleCheckBox.Checked = wizard.InsertTitle;
                titleTextBox.Text = wizard.ReportTitle;
                
                this.portraitRradioButton.Checked = (this.wizard.PageOrientation == PageOrientation.Portrait);
				this.landscapeRadioButton.Checked = (this.wizard.PageOrientation == PageOrientation.Landscape); 
				
				this.measureUnitComboBox.SelectedIndex = GetItemByName(measureUnitComboBox, wizard.MeasureUnit.Name);

				TypeConverter converter = TypeDescriptor.GetConverter(typeof(Vector));
				// The stored size is converted from the internal unit to the wizard's unit before
				// formatting. Setting this text fires TextChanged, which selects Custom; the next
				// line then overrides that with the wizard's real paper kind, so the order
				// matters.
				this.customPageSizeTextBox.Text = (String)converter.ConvertTo(this.wizard.CustomPageSize.ConvertUnits(Unit.InternalUnit, this.wizard.MeasureUnit), typeof(String));
				this.paperKindComboBox.SelectedIndex = GetItemByName(paperKindComboBox, wizard.PaperKind.ToString());
				this.pageNumberPositionComboBox.SelectedIndex = GetItemByName(pageNumberPositionComboBox, wizard.PageNumberPosition.ToString());
				this.pageNumberAlignComboBox.SelectedIndex = GetItemByName(pageNumberAlignComboBox, wizard.PageNumberAlign.ToString());

                // Matches the enum's ToString against the string items; Custom is not listed, so
                // it yields -1.
                this.scriptLanguageComboBox.SelectedIndex = this.scriptLanguageComboBox.Items.IndexOf(
                    wizard.ScriptLanguage.ToString());

                // A non-null sheet is matched by Title; a title not in the list clears the
                // selection.
                if(wizard.StyleSheet != null)
                {
                    styleSheetComboBox.SelectedIndex = styleSheetComboBox.Items.IndexOf(wizard.StyleSheet.Title);
                }
                else
                {
                    this.styleSheetComboBox.SelectedIndex = 0;
                }
            }
		}

		/// <summary>
		/// Every combo except style sheet and script language must have a selection here; a null
		/// SelectedItem makes the cast or parse throw.
		/// </summary>
		public void UpdateWizard()
		{
            if (this.wizard != null)
            {
                wizard.InsertTitle = showTitleCheckBox.Checked;
                wizard.ReportTitle = titleTextBox.Text;

                // Any state other than portrait checked maps to Landscape.
                if (this.portraitRradioButton.Checked)
                    wizard.PageOrientation = PageOrientation.Portrait;
                else
                    wizard.PageOrientation = PageOrientation.Landscape;

                // The unit is set before the custom size so that the size below converts from the
                // newly chosen unit.
                wizard.MeasureUnit = Unit.FromName(((EnumValue)measureUnitComboBox.SelectedItem).Name);
                wizard.PaperKind = (PaperKind)Enum.Parse(typeof(PaperKind), ((EnumValue)paperKindComboBox.SelectedItem).Name);

                TypeConverter converter = TypeDescriptor.GetConverter(typeof(Vector));

                try
                {
                    // For example, "210;297" in millimetres is parsed, then converted from
                    // millimetres to the internal unit. If parsing or conversion throws, the
                    // exception is only logged and CustomPageSize keeps its previous value.
                    wizard.CustomPageSize = ((Vector)converter.ConvertFrom(customPageSizeTextBox.Text)).ConvertUnits(wizard.MeasureUnit, Unit.InternalUnit);
                }
                catch (Exception vEx)
                {
                    Logger.WriteDebug("Cannot set custom page size " + vEx.ToString());
                }
                wizard.PageNumberPosition = (PageNumberPosition)Enum.Parse(typeof(PageNumberPosition), ((EnumValue)pageNumberPositionComboBox.SelectedItem).Name);
                wizard.PageNumberAlign = (PageNumberAlign)Enum.Parse(typeof(PageNumberAlign), ((EnumValue)pageNumberAlignComboBox.SelectedItem).Name);
                if (this.scriptLanguageComboBox.SelectedItem != null)
                    wizard.ScriptLanguage = (ScriptLanguage)Enum.Parse(typeof(ScriptLanguage), (string)this.scriptLanguageComboBox.SelectedItem);

                // Only a real built-in entry loads by name; "None" (index 0) and no selection both
                // fall through to the default sheet, so StyleSheet is never left unassigned here.
                if (this.styleSheetComboBox.SelectedIndex != 0 && styleSheetComboBox.SelectedIndex != -1)
                {
                    wizard.StyleSheet = CommonWizard.LoadBuiltInStyleSheet((string)this.styleSheetComboBox.SelectedItem);
                }
                else
                {
                    // Reads the embedded default sheet from CommonWizard's assembly and
                    // deserializes it.
                    Stream stream = typeof(CommonWizard).Assembly.GetManifestResourceStream("GarteTo.Reporting.Wizards.StyleSheets.Default.rss");
                    wizard.StyleSheet = (StyleSheet)XSerializationManager.Read(stream);
                }
            }
		}
        #endregion

        private void pageNumberPositionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Disables the align combo when the selected position's invariant Name is "None".
            this.pageNumberAlignComboBox.Enabled = !(((EnumValue)this.pageNumberPositionComboBox.SelectedItem).Name == "None");
        }

        private void paperKindComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enables the size text box only while the selected paper kind is "Custom".
            this.customPageSizeTextBox.Enabled = (((EnumValue)this.paperKindComboBox.SelectedItem).Name == "Custom");
        }

        private void cl_Localize(object sender, EventArgs e)
        {
        }

        private void CommonWizardControl_Load(object sender, EventArgs e)
        {
            // Replaces the designer's default texts with the bound translations.
            this.lp.Localize();
        }

        private void customPageSizeTextBox_Validated(object sender, EventArgs e)
        {
            KryptonTextBox textBox = sender as KryptonTextBox;
            // Accepts two numbers separated by a semicolon, such as "210;297" or "8.27 ; 11.69", with
            // the current culture's decimal separator. Either number may be empty, and other
            // separators fail.
            string vDecimal = Regex.Escape(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            Regex vRegex = new Regex("\\s*^[0-9]*(" + vDecimal + "[0-9]+)?\\s*;\\s*[0-9]*(" + vDecimal + "[0-9]+)?\\s*$");

            // The pattern is anchored with ^ and $, so trailing characters beyond a second number
            // fail the match.
            if (vRegex.IsMatch(textBox.Text) == false)
            {
                FrameworkFormFactory.Factory.ShowMessage(
                    Language.CurrentLanguage.GetString("Reporting.Wizards.CommonWizardControl", "NotValidPageSize", "Page size parameter is not valid.\nThis parameter will be set as default."),
                    Language.CurrentLanguage.GetString("Reporting.Designer.DesignerForm", "ReportSharpShooterDesigner", "SharpShooter Reports"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                // This assignment fires TextChanged, which selects Custom; the following line then
                // selects A4, so the final paper kind is A4.
                textBox.Text = "0; 0";
                this.paperKindComboBox.SelectedIndex = GetItemByName(paperKindComboBox, "A4");
            }
        }

        /// <summary>
        /// Any text change selects Custom, including programmatic ones from UpdateControls and the
        /// validation reset.
        /// </summary>
        private void CustomPageSizeTextBox_TextChanged(object sender, EventArgs e)
        {
            this.paperKindComboBox.SelectedIndex = GetItemByName(paperKindComboBox, "Custom");
        }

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.reportTitleGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.showTitleCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.measureUnitLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.styleSheetLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.scriptLanguageLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.measureUnitComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.styleSheetComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.scriptLanguageComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.titleTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.paperGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.paperKindGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.standardPageSizeLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.customPageSizeLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.customPageSizeTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.paperKindComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.orientationGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.portraitRradioButton = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.landscapeRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.pageNumberGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.pageNumberPositionLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pageNumberAlignLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pageNumberPositionComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.pageNumberAlignComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportTitleGroupBox)).BeginInit();
            this.reportTitleGroupBox.Panel.SuspendLayout();
            this.reportTitleGroupBox.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.measureUnitComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleSheetComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scriptLanguageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paperGroupBox)).BeginInit();
            this.paperGroupBox.Panel.SuspendLayout();
            this.paperGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paperKindGroupBox)).BeginInit();
            this.paperKindGroupBox.Panel.SuspendLayout();
            this.paperKindGroupBox.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paperKindComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orientationGroupBox)).BeginInit();
            this.orientationGroupBox.Panel.SuspendLayout();
            this.orientationGroupBox.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageNumberGroupBox)).BeginInit();
            this.pageNumberGroupBox.Panel.SuspendLayout();
            this.pageNumberGroupBox.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageNumberPositionComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageNumberAlignComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.reportTitleGroupBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.paperGroupBox, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(550, 252);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // reportTitleGroupBox
            // 
            this.reportTitleGroupBox.AutoSize = true;
            this.reportTitleGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.reportTitleGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportTitleGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.lp.SetLocalization(this.reportTitleGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "ReportTemplateProperties", "Text", "Report template properties")}));
            this.reportTitleGroupBox.Location = new System.Drawing.Point(3, 3);
            this.reportTitleGroupBox.Name = "reportTitleGroupBox";
            // 
            // reportTitleGroupBox.Panel
            // 
            this.reportTitleGroupBox.Panel.Controls.Add(this.tableLayoutPanel6);
            this.lp.SetLocalization(this.reportTitleGroupBox.Panel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.reportTitleGroupBox.Size = new System.Drawing.Size(544, 132);
            this.reportTitleGroupBox.TabIndex = 0;
            this.reportTitleGroupBox.Values.Heading = "Report template properties";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.showTitleCheckBox, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.measureUnitLabel, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.styleSheetLabel, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.scriptLanguageLabel, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.measureUnitComboBox, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.styleSheetComboBox, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.scriptLanguageComboBox, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.titleTextBox, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel6, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 3;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(540, 110);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // showTitleCheckBox
            // 
            this.showTitleCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.showTitleCheckBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "ShowTitle", "Text", "Show title")}));
            this.showTitleCheckBox.Location = new System.Drawing.Point(3, 3);
            this.showTitleCheckBox.Name = "showTitleCheckBox";
            this.showTitleCheckBox.Size = new System.Drawing.Size(95, 21);
            this.showTitleCheckBox.TabIndex = 0;
            this.showTitleCheckBox.Values.Text = "Show title";
            // 
            // measureUnitLabel
            // 
            this.measureUnitLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.measureUnitLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "MeasureUnit", "Text", "Measure unit")}));
            this.measureUnitLabel.Location = new System.Drawing.Point(3, 30);
            this.measureUnitLabel.Name = "measureUnitLabel";
            this.measureUnitLabel.Size = new System.Drawing.Size(95, 21);
            this.measureUnitLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.measureUnitLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.measureUnitLabel.TabIndex = 2;
            this.measureUnitLabel.Values.Text = "Measure unit";
            // 
            // styleSheetLabel
            // 
            this.styleSheetLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.styleSheetLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "StyleSheet", "Text", "Style sheet")}));
            this.styleSheetLabel.Location = new System.Drawing.Point(3, 57);
            this.styleSheetLabel.Name = "styleSheetLabel";
            this.styleSheetLabel.Size = new System.Drawing.Size(95, 21);
            this.styleSheetLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.styleSheetLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.styleSheetLabel.TabIndex = 4;
            this.styleSheetLabel.Values.Text = "Style sheet";
            // 
            // scriptLanguageLabel
            // 
            this.scriptLanguageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.scriptLanguageLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "ScriptLanguage", "Text", "Script language")}));
            this.scriptLanguageLabel.Location = new System.Drawing.Point(3, 84);
            this.scriptLanguageLabel.Name = "scriptLanguageLabel";
            this.scriptLanguageLabel.Size = new System.Drawing.Size(95, 23);
            this.scriptLanguageLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.scriptLanguageLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.scriptLanguageLabel.TabIndex = 6;
            this.scriptLanguageLabel.Values.Text = "Script language";
            // 
            // measureUnitComboBox
            // 
            this.measureUnitComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.measureUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.measureUnitComboBox.DropDownWidth = 431;
            this.measureUnitComboBox.FormattingEnabled = true;
            this.lp.SetLocalization(this.measureUnitComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.measureUnitComboBox.Location = new System.Drawing.Point(104, 30);
            this.measureUnitComboBox.Name = "measureUnitComboBox";
            this.measureUnitComboBox.Size = new System.Drawing.Size(433, 21);
            this.measureUnitComboBox.TabIndex = 3;
            // 
            // styleSheetComboBox
            // 
            this.styleSheetComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.styleSheetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.styleSheetComboBox.DropDownWidth = 431;
            this.styleSheetComboBox.FormattingEnabled = true;
            this.lp.SetLocalization(this.styleSheetComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.styleSheetComboBox.Location = new System.Drawing.Point(104, 57);
            this.styleSheetComboBox.Name = "styleSheetComboBox";
            this.styleSheetComboBox.Size = new System.Drawing.Size(433, 21);
            this.styleSheetComboBox.TabIndex = 5;
            // 
            // scriptLanguageComboBox
            // 
            this.scriptLanguageComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.scriptLanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scriptLanguageComboBox.DropDownWidth = 431;
            this.scriptLanguageComboBox.FormattingEnabled = true;
            this.lp.SetLocalization(this.scriptLanguageComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.scriptLanguageComboBox.Location = new System.Drawing.Point(104, 85);
            this.scriptLanguageComboBox.Name = "scriptLanguageComboBox";
            this.scriptLanguageComboBox.Size = new System.Drawing.Size(433, 21);
            this.scriptLanguageComboBox.TabIndex = 7;
            // 
            // titleTextBox
            // 
            this.titleTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lp.SetLocalization(this.titleTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.titleTextBox.Location = new System.Drawing.Point(104, 3);
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Size = new System.Drawing.Size(433, 20);
            this.titleTextBox.TabIndex = 1;
            // 
            // paperGroupBox
            // 
            this.paperGroupBox.AutoSize = true;
            this.paperGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.paperGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paperGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.lp.SetLocalization(this.paperGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "PageProperties", "Text", "Page properties")}));
            this.paperGroupBox.Location = new System.Drawing.Point(3, 141);
            this.paperGroupBox.Name = "paperGroupBox";
            // 
            // paperGroupBox.Panel
            // 
            this.paperGroupBox.Panel.Controls.Add(this.tableLayoutPanel2);
            this.lp.SetLocalization(this.paperGroupBox.Panel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.paperGroupBox.Size = new System.Drawing.Size(544, 108);
            this.paperGroupBox.TabIndex = 1;
            this.paperGroupBox.Values.Heading = "Page properties";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.paperKindGroupBox, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.orientationGroupBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.pageNumberGroupBox, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel2, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(540, 86);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // paperKindGroupBox
            // 
            this.paperKindGroupBox.AutoSize = true;
            this.paperKindGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.paperKindGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paperKindGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.lp.SetLocalization(this.paperKindGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "Size", "Text", "Size")}));
            this.paperKindGroupBox.Location = new System.Drawing.Point(3, 3);
            this.paperKindGroupBox.Name = "paperKindGroupBox";
            // 
            // paperKindGroupBox.Panel
            // 
            this.paperKindGroupBox.Panel.Controls.Add(this.tableLayoutPanel3);
            this.lp.SetLocalization(this.paperKindGroupBox.Panel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.paperKindGroupBox.Size = new System.Drawing.Size(215, 80);
            this.paperKindGroupBox.TabIndex = 0;
            this.paperKindGroupBox.Values.Heading = "Size";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.standardPageSizeLabel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.customPageSizeLabel, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.customPageSizeTextBox, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.paperKindComboBox, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel3, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(211, 58);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // standardPageSizeLabel
            // 
            this.standardPageSizeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.standardPageSizeLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "Standart", "Text", "Paper kind")}));
            this.standardPageSizeLabel.Location = new System.Drawing.Point(3, 3);
            this.standardPageSizeLabel.Name = "standardPageSizeLabel";
            this.standardPageSizeLabel.Size = new System.Drawing.Size(69, 21);
            this.standardPageSizeLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.standardPageSizeLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.standardPageSizeLabel.TabIndex = 0;
            this.standardPageSizeLabel.Values.Text = "Paper kind";
            // 
            // customPageSizeLabel
            // 
            this.customPageSizeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.customPageSizeLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "Custom", "Text", "Page size")}));
            this.customPageSizeLabel.Location = new System.Drawing.Point(3, 30);
            this.customPageSizeLabel.Name = "customPageSizeLabel";
            this.customPageSizeLabel.Size = new System.Drawing.Size(69, 25);
            this.customPageSizeLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.customPageSizeLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.customPageSizeLabel.TabIndex = 2;
            this.customPageSizeLabel.Values.Text = "Page size";
            // 
            // customPageSizeTextBox
            // 
            this.customPageSizeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lp.SetLocalization(this.customPageSizeTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.customPageSizeTextBox.Location = new System.Drawing.Point(78, 32);
            this.customPageSizeTextBox.Name = "customPageSizeTextBox";
            this.customPageSizeTextBox.Size = new System.Drawing.Size(130, 20);
            this.customPageSizeTextBox.TabIndex = 3;
            this.customPageSizeTextBox.TextChanged += new System.EventHandler(this.CustomPageSizeTextBox_TextChanged);
            this.customPageSizeTextBox.Validated += new System.EventHandler(this.customPageSizeTextBox_Validated);
            // 
            // paperKindComboBox
            // 
            this.paperKindComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.paperKindComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.paperKindComboBox.DropDownWidth = 129;
            this.paperKindComboBox.FormattingEnabled = true;
            this.lp.SetLocalization(this.paperKindComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.paperKindComboBox.Location = new System.Drawing.Point(78, 3);
            this.paperKindComboBox.Name = "paperKindComboBox";
            this.paperKindComboBox.Size = new System.Drawing.Size(130, 21);
            this.paperKindComboBox.TabIndex = 1;
            // 
            // orientationGroupBox
            // 
            this.orientationGroupBox.AutoSize = true;
            this.orientationGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.orientationGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orientationGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.lp.SetLocalization(this.orientationGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "Orientation", "Text", "Orientation")}));
            this.orientationGroupBox.Location = new System.Drawing.Point(224, 3);
            this.orientationGroupBox.Name = "orientationGroupBox";
            // 
            // orientationGroupBox.Panel
            // 
            this.orientationGroupBox.Panel.Controls.Add(this.tableLayoutPanel4);
            this.lp.SetLocalization(this.orientationGroupBox.Panel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.orientationGroupBox.Size = new System.Drawing.Size(90, 80);
            this.orientationGroupBox.TabIndex = 1;
            this.orientationGroupBox.Values.Heading = "Orientation";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.portraitRradioButton, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.landscapeRadioButton, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel4, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(86, 58);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // portraitRradioButton
            // 
            this.portraitRradioButton.Checked = true;
            this.portraitRradioButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.portraitRradioButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "Portrait", "Text", "Portrait")}));
            this.portraitRradioButton.Location = new System.Drawing.Point(3, 3);
            this.portraitRradioButton.Name = "portraitRradioButton";
            this.portraitRradioButton.Size = new System.Drawing.Size(80, 20);
            this.portraitRradioButton.TabIndex = 0;
            this.portraitRradioButton.Values.Text = "Portrait";
            // 
            // landscapeRadioButton
            // 
            this.landscapeRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.landscapeRadioButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "Landscape", "Text", "Landscape")}));
            this.landscapeRadioButton.Location = new System.Drawing.Point(3, 29);
            this.landscapeRadioButton.Name = "landscapeRadioButton";
            this.landscapeRadioButton.Size = new System.Drawing.Size(80, 26);
            this.landscapeRadioButton.TabIndex = 1;
            this.landscapeRadioButton.Values.Text = "Landscape";
            // 
            // pageNumberGroupBox
            // 
            this.pageNumberGroupBox.AutoSize = true;
            this.pageNumberGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.pageNumberGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageNumberGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.lp.SetLocalization(this.pageNumberGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "PageNumbers", "Text", "Page numbers")}));
            this.pageNumberGroupBox.Location = new System.Drawing.Point(320, 3);
            this.pageNumberGroupBox.Name = "pageNumberGroupBox";
            // 
            // pageNumberGroupBox.Panel
            // 
            this.pageNumberGroupBox.Panel.Controls.Add(this.tableLayoutPanel5);
            this.lp.SetLocalization(this.pageNumberGroupBox.Panel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.pageNumberGroupBox.Size = new System.Drawing.Size(217, 80);
            this.pageNumberGroupBox.TabIndex = 2;
            this.pageNumberGroupBox.Values.Heading = "Page numbers";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.pageNumberPositionLabel, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.pageNumberAlignLabel, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.pageNumberPositionComboBox, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.pageNumberAlignComboBox, 1, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel5, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(213, 58);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // pageNumberPositionLabel
            // 
            this.pageNumberPositionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.pageNumberPositionLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "Position", "Text", "Position")}));
            this.pageNumberPositionLabel.Location = new System.Drawing.Point(3, 3);
            this.pageNumberPositionLabel.Name = "pageNumberPositionLabel";
            this.pageNumberPositionLabel.Size = new System.Drawing.Size(54, 21);
            this.pageNumberPositionLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.pageNumberPositionLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.pageNumberPositionLabel.TabIndex = 0;
            this.pageNumberPositionLabel.Values.Text = "Position";
            // 
            // pageNumberAlignLabel
            // 
            this.pageNumberAlignLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.pageNumberAlignLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Wizards.CommonWizardControl", "Align", "Text", "Align")}));
            this.pageNumberAlignLabel.Location = new System.Drawing.Point(3, 30);
            this.pageNumberAlignLabel.Name = "pageNumberAlignLabel";
            this.pageNumberAlignLabel.Size = new System.Drawing.Size(54, 25);
            this.pageNumberAlignLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.pageNumberAlignLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.pageNumberAlignLabel.TabIndex = 2;
            this.pageNumberAlignLabel.Values.Text = "Align";
            // 
            // pageNumberPositionComboBox
            // 
            this.pageNumberPositionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pageNumberPositionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pageNumberPositionComboBox.DropDownWidth = 146;
            this.pageNumberPositionComboBox.FormattingEnabled = true;
            this.lp.SetLocalization(this.pageNumberPositionComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.pageNumberPositionComboBox.Location = new System.Drawing.Point(63, 3);
            this.pageNumberPositionComboBox.Name = "pageNumberPositionComboBox";
            this.pageNumberPositionComboBox.Size = new System.Drawing.Size(147, 21);
            this.pageNumberPositionComboBox.TabIndex = 1;
            // 
            // pageNumberAlignComboBox
            // 
            this.pageNumberAlignComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pageNumberAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pageNumberAlignComboBox.DropDownWidth = 146;
            this.pageNumberAlignComboBox.FormattingEnabled = true;
            this.lp.SetLocalization(this.pageNumberAlignComboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.pageNumberAlignComboBox.Location = new System.Drawing.Point(63, 32);
            this.pageNumberAlignComboBox.Name = "pageNumberAlignComboBox";
            this.pageNumberAlignComboBox.Size = new System.Drawing.Size(147, 21);
            this.pageNumberAlignComboBox.TabIndex = 3;
            this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            // 
            // CommonWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.Name = "ModernCommonWizardControl";
            this.Size = new System.Drawing.Size(550, 252);
            this.Load += new System.EventHandler(this.CommonWizardControl_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.reportTitleGroupBox.Panel.ResumeLayout(false);
            this.reportTitleGroupBox.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportTitleGroupBox)).EndInit();
            this.reportTitleGroupBox.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.measureUnitComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleSheetComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scriptLanguageComboBox)).EndInit();
            this.paperGroupBox.Panel.ResumeLayout(false);
            this.paperGroupBox.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paperGroupBox)).EndInit();
            this.paperGroupBox.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.paperKindGroupBox.Panel.ResumeLayout(false);
            this.paperKindGroupBox.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paperKindGroupBox)).EndInit();
            this.paperKindGroupBox.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paperKindComboBox)).EndInit();
            this.orientationGroupBox.Panel.ResumeLayout(false);
            this.orientationGroupBox.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.orientationGroupBox)).EndInit();
            this.orientationGroupBox.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.pageNumberGroupBox.Panel.ResumeLayout(false);
            this.pageNumberGroupBox.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageNumberGroupBox)).EndInit();
            this.pageNumberGroupBox.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageNumberPositionComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageNumberAlignComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Combo item whose ToString returns Description, so the list shows the localized text
        /// while Name stays the invariant key used by GetItemByName and Enum.Parse.
        /// </summary>
        private struct EnumValue
        {
            public String Name;
            public String Description;

            public EnumValue(String name, String description)
            {
                this.Name = name;
                this.Description = description;
            }

            public override String ToString()
            {
                return this.Description;
            }
        }
    }
}
