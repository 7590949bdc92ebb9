/*
 * Builds the ribbon-based report designer window and wires its ribbon, quick access toolbar,
 * context tabs and localization to the embedded report designer. The static constructor runs once,
 * before any instance exists, and picks the style-set folder: the executable's directory, or a
 * per-user registry value if one is set. The public constructor delegates all setup to the private
 * one and then validates the license. The private constructor's steps depend on one another,
 * because later steps use controls and objects that earlier steps create.
 */
namespace GarteTo.Reporting.Designer.RibbonUI
{
    using Settings;
    using Settings.CustomXMLSettings;
    using DOM;
    using DOM.Olap.Design;
    using Localization;
    using Controls;
    using Framework.Utilities;
    using Microsoft.Win32;
    using GarteTo.Framework.Model;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Ribbon;
    using ComponentFactory.Krypton.Toolkit;
    using ContextTabs;
    using DOM.Olap;
    using Licensing;
    using Charts;
    using Framework.Localization;
    using Framework.Logging;
    using System.Windows.Forms.VisualStyles;
    using Framework;

    public partial class RibbonDesignerForm : KryptonForm, IDesignerTool, IMessageFilter
    {
        #region Fields

        private KryptonContextMenuItem _saveStyle = new KryptonContextMenuItem();
        private KryptonContextMenuItem _selectSameStyleStyle = new KryptonContextMenuItem();
        private KryptonContextMenuItem _useStyleOnlyStyle = new KryptonContextMenuItem();
        private KryptonRibbonGroup _customReportControls = new KryptonRibbonGroup();
        private KryptonUtilities _kryptonUtilities = new KryptonUtilities();
        private GarteTo.Reporting.Designer.RibbonUI.Localization.ObjectLocalizer _localizer =
            new GarteTo.Reporting.Designer.RibbonUI.Localization.ObjectLocalizer();

        private Dictionary<string, PropertyDescriptor> propertyDescriptors =
            new Dictionary<string, PropertyDescriptor>();
        private Hashtable _otherShapes = new Hashtable();
        private Hashtable _linesShapes = new Hashtable();
        private Hashtable _geometricShapes = new Hashtable();
        private List<string> _styles = new List<string>();
        /// <summary>
        /// Maps each built-in control type to its ribbon insert button; custom controls are kept in
        /// a separate map.
        /// </summary>
        private Dictionary<Type, KryptonRibbonGroupButton> _controlToButton = 
            new Dictionary<Type, KryptonRibbonGroupButton>();
        private Dictionary<Type, KryptonRibbonGroupButton> _customControlToButton =
            new Dictionary<Type, KryptonRibbonGroupButton>();
        private ScriptLanguage _displayedScriptLanguage = ScriptLanguage.CSharp;
        /// <summary>
        /// Loaded style sheets, keyed by string, so each one is read only once.
        /// </summary>
        private Dictionary<string, StyleSheet> _styleCache = new Dictionary<string, StyleSheet>();
        #endregion

        #region ctor

        static RibbonDesignerForm()
        {
            // Default folder, used when the registry key or value is missing or reading it fails.
            _styleSetFolder = Path.GetDirectoryName(Application.ExecutablePath);
            try
            {
                // Read settings from registry
                using (var settingsKey = Registry.CurrentUser.OpenSubKey("Software\\Alvolia Software\\Settings\\"))
                {
                    if (settingsKey != null)
                    {
                        // A missing or non-string value falls back to the executable's folder
                        // through the `as`/`??` pair.
                        _styleSetFolder = settingsKey.GetValue("StyleSetFolder") as string ?? _styleSetFolder;
                        string pivotTableStyleFolder = settingsKey.GetValue("PivotStylesFolder") as string;
                        // A pivot style library is registered only when the value exists.
                        if (pivotTableStyleFolder != null)
                            PivotTableStylesLibrary.RegisterLibrary(new FolderPivotTableStyleLibrary(pivotTableStyleFolder));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the registry is only logged, and the defaults stay in
                // effect.
                Logger.WriteDebug("Cannot read settings from registry " + ex);
            }
        }

        public RibbonDesignerForm()
            : this(typeof(RibbonDesignerForm))
        {
            // Runs after the chained constructor, so the designer is fully built when the license
            // is checked.
            this._reportDesigner.DoValidateLicense();
        }

        /// <summary>
        /// Static, so all instances share it; it must be set before construction, because the
        /// constructor reads it when it creates the custom settings.
        /// </summary>
        public static string SettingsFolderPath
        {
            get { return _settingsFolderPath; }
            set { _settingsFolderPath = value; }
        }

        public bool ShowDeveloperHelp
        {
            get { return this.Designer.ShowDeveloperHelp; }
            set { this.Designer.ShowDeveloperHelp = value; }
        }

        private RibbonDesignerForm(Type t)
        {
            HandlerUnhandledException.Instance.AddExceptionHandling(ProductName, ProductVersion, ReportLicenseProvider.RssRegistered);
            // Registers the form with the application's message loop, so its `IMessageFilter`
            // method sees messages for every window; nothing here removes it.
            Application.AddMessageFilter(this);

            InitializeComponent();
            this._styleSetSwitcherComboBox.ComboBox.ComboBox.IntegralHeight = true; // hack to change visual appearance

            // The global palette is set only when `FormsHelper` reports this as the only form of
            // its type.
            if (FormsHelper.IsOnlyFormOfType(this))
                this._kryptonManager.GlobalPaletteMode = PaletteModeManager.Office2010Blue;
            this._reportDesigner.Dock = DockStyle.Fill;
            this._reportDesigner.DesignerPageTab = new Controls.RibbonDesignerPageTab();

            this._reportDesigner.SizeChanged += new EventHandler(_reportDesigner_SizeChanged);
            this.Shown += RibbonDesignerForm_Shown;
            this.InitializeActions();
            // The QAT buttons must exist before `Initialize` and `InitializeQAT` run below.
            this._QATButtons = new GarteTo.Reporting.Designer.RibbonUI.Controls.QATButtons(this.Designer);
            this.Initialize();

            // Reads `SettingsFolderPath` as it is now; changing it later does not affect this
            // instance.
            this._customXMLFileSettings = new RibbonDesignerCustomSettings(SettingsFolderPath);

            this.InitializeQAT();
            // Requires the designer and ribbon that `InitializeComponent` created, and the
            // localizer field.
            this._contextTab = new ContextTabs.ContextTabManager(this._reportDesigner, this._ribbon, this._localizer);
            this.CreateWizardGroup();
            // Bindings are registered before `Localize` so that it can apply texts to them.
            this.BindLocalization();
            this.CreateShapeMenu();
            this.Localize();
            this.HandlingSelectMenuItems();
        }

        private void RibbonDesignerForm_Shown(object sender, EventArgs e)
        {
            // Invalidation is enabled only once the window is shown, which avoids repainting
            // during setup.
            _reportDesigner.AllowInvalidates();
            VisualPopup.PopupParentForm = this;
        }

        private void HandlingSelectMenuItems()
        {
            // Detaching first means a repeated call still leaves exactly one subscription per
            // gallery; removing a handler that is not attached does nothing.
            this.kryptonContextMenuImageSelect4.SelectedIndexChanged -= CreateSelectedGeometricShape;
            this.kryptonContextMenuImageSelect5.SelectedIndexChanged -= CreateSelectedLinesShape;
            this.kryptonContextMenuImageSelect6.SelectedIndexChanged -= CreateSelectedOtherShape;

            this.kryptonContextMenuImageSelect4.SelectedIndexChanged += CreateSelectedGeometricShape;
            this.kryptonContextMenuImageSelect5.SelectedIndexChanged += CreateSelectedLinesShape;
            this.kryptonContextMenuImageSelect6.SelectedIndexChanged += CreateSelectedOtherShape;
        }

        /// <summary>
        /// Таблицы
        /// </summary>
        private void CreateWizardGroup()
        {
            // Hidden here because the tables group created below is added to the same tab.
            this._rgObsolete.Visible = false;

            KryptonRibbonGroup tablesGroup = new KryptonRibbonGroup();
            // Inserted at index 1, so the tables group becomes the second group of the Insert tab.
            this._rtInsert.Groups.Insert(1, tablesGroup);
            tablesGroup.Image = RibbonResources.TableWizard16;
            tablesGroup.AllowCollapsed = true;
            tablesGroup.DialogBoxLauncher = false;
            tablesGroup.KeyTipGroup = "W";

            // The group caption has two lines: "Tables" is the default for the first, and the
            // second defaults to empty.
            lp.SetLocalization(tablesGroup, new LocalizationBindCollection(lp, new LocalizationBind[] 
            {
                new LocalizationBind("Reporting.Designer.RibbonUI.RibbonDesignerForm", 
                "Group.Tables.TextLine1", "TextLine1", "Tables"), 
                new LocalizationBind(
                "Reporting.Designer.RibbonUI.RibbonDesignerForm", 
                "Group.Tables.TextLine2", "TextLine2", "") }));
            KryptonRibbonGroupTriple triple1 = new KryptonRibbonGroupTriple();
            tablesGroup.Items.Add(triple1);
            // Equal minimum and maximum sizes keep the wizard button large however the ribbon
            // resizes.
            triple1.MinimumSize = GroupItemSize.Large;
            triple1.MaximumSize = GroupItemSize.Large;

            var tableWizardButton = new KryptonRibbonGroupButton();
            tableWizardButton.KeyTip = "T";
            triple1.Items.Add(tableWizardButton);

            // Connects the "TableWizard" action to the button with small and large icons, so the
            // action's handler runs when the button is clicked.
            BindAction("TableWizard", RibbonResources.TableWizard16, RibbonResources.TableWizard32, new object[] { tableWizardButton });
        }

        #endregion
    }
}
