namespace GarteTo.Reporting.Designer.RibbonUI
{
    #region Using
    using System.Windows.Forms;
    using Controls;
    using Framework.Localization;
    using ComponentFactory.Krypton.Docking;
    using ComponentFactory.Krypton.Ribbon;
    using ComponentFactory.Krypton.Toolkit;
    using ComponentFactory.Krypton.Workspace;
    using System.Drawing;
    using GarteTo.Reporting.Properties;
    #endregion
    public partial class RibbonDesignerForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonDesignerForm));
            lp = new LocalizationProvider(components);
            _kryptonManager = new KryptonManager(components);
            _statusStrip = new StatusStrip();
            pageNumberStatusToolStripDropDownButton = new ToolStripDropDownButton();
            textToolStripStatusLabel = new ToolStripStatusLabel();
            unitStatusToolStripDropDownButton = new ToolStripDropDownButton();
            _ribbon = new KryptonRibbon();
            _btnHelp = new ButtonSpecAny();
            _contextMenuMainNew = new KryptonContextMenuItem();
            _contextMenuMainOpen = new KryptonContextMenuItem();
            _contextMenuMainSave = new KryptonContextMenuItem();
            _contextMenuMainSaveAs = new KryptonContextMenuItem();
            kryptonContextMenuSeparator1 = new KryptonContextMenuSeparator();
            _contextMenuMainSelectLanguage = new KryptonContextMenuItem();
            _settingsButtonSpecAppMenu = new ButtonSpecAppMenu();
            _exitButtonSpecAppMenu = new ButtonSpecAppMenu();
            _rtHome = new KryptonRibbonTab();
            _rgClipboard = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple1 = new KryptonRibbonGroupTriple();
            _rgBtnPaste = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple2 = new KryptonRibbonGroupTriple();
            _rgBtnCut = new KryptonRibbonGroupButton();
            _rgBtnCopy = new KryptonRibbonGroupButton();
            _rgBtnDelete = new KryptonRibbonGroupButton();
            _rgFont = new KryptonRibbonGroup();
            kryptonRibbonGroupLines1 = new KryptonRibbonGroupLines();
            _rgCbFontName = new Controls.KryptonRibbonGroupComboBoxP();
            _rgCbFontSize = new Controls.KryptonRibbonGroupComboBoxP();
            kryptonRibbonGroupCluster1 = new KryptonRibbonGroupCluster();
            _rgBtnFontBold = new KryptonRibbonGroupClusterButton();
            _rgBtnFontItalic = new KryptonRibbonGroupClusterButton();
            _rgBtnFontUnderline = new KryptonRibbonGroupClusterButton();
            kryptonRibbonGroupCluster2 = new KryptonRibbonGroupCluster();
            _rgBtnFontIncSize = new KryptonRibbonGroupClusterButton();
            _rgBtnFontDecSize = new KryptonRibbonGroupClusterButton();
            kryptonRibbonGroupCluster3 = new KryptonRibbonGroupCluster();
            kryptonRibbonGroupCluster4 = new KryptonRibbonGroupCluster();
            _rgBtnClearFormat = new KryptonRibbonGroupClusterButton();
            _rgAlign = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple3 = new KryptonRibbonGroupTriple();
            _rgBtnAlignTL = new KryptonRibbonGroupButton();
            _rgBtnAlignML = new KryptonRibbonGroupButton();
            _rgBtnAlignBL = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple4 = new KryptonRibbonGroupTriple();
            _rgBtnAlignTC = new KryptonRibbonGroupButton();
            _rgBtnAlignMC = new KryptonRibbonGroupButton();
            _rgBtnAlignBC = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple5 = new KryptonRibbonGroupTriple();
            _rgBtnAlignTR = new KryptonRibbonGroupButton();
            _rgBtnAlignMR = new KryptonRibbonGroupButton();
            _rgBtnAlignBR = new KryptonRibbonGroupButton();
            kryptonRibbonGroupSeparator1 = new KryptonRibbonGroupSeparator();
            kryptonRibbonGroupTriple6 = new KryptonRibbonGroupTriple();
            _rgBtnRotate = new KryptonRibbonGroupButton();
            _contextMenuRotate = new Controls.KryptonContextMenuP();
            kryptonContextMenuItems1 = new KryptonContextMenuItems();
            _contextMenuItem0 = new KryptonContextMenuItem();
            _contextMenuItem90 = new KryptonContextMenuItem();
            _contextMenuItem180 = new KryptonContextMenuItem();
            _contextMenuItem270 = new KryptonContextMenuItem();
            _rgBordersAndFill = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple32 = new KryptonRibbonGroupTriple();
            kryptonRibbonGroupButton3 = new KryptonRibbonGroupButton();
            _rgStyles = new KryptonRibbonGroup();
            _rgGalleryStyle = new KryptonRibbonGroupGallery();
            _imageListStyles = new ImageList(components);
            _styleSetGroupTriple = new KryptonRibbonGroupTriple();
            _rgBtnStyleEditor = new KryptonRibbonGroupButton();
            _styleSetLabel = new KryptonRibbonGroupLabel();
            _styleSetSwitcherComboBox = new KryptonRibbonGroupComboBox();
            _rgSelect = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple8 = new KryptonRibbonGroupTriple();
            _rgBtnSelectOld = new KryptonRibbonGroupButton();
            _rgBtnSelectAll = new KryptonRibbonGroupButton();
            _rgBtnExpanSelection = new KryptonRibbonGroupButton();
            _rgScript = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple24 = new KryptonRibbonGroupTriple();
            _bScriptBrowser = new KryptonRibbonGroupButton();
            _bCheckScript = new KryptonRibbonGroupButton();
            _rtInsert = new KryptonRibbonTab();
            _rgPage = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple9 = new KryptonRibbonGroupTriple();
            _rgBtnNewPage = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple10 = new KryptonRibbonGroupTriple();
            _rgBtnPageHeader = new KryptonRibbonGroupButton();
            _rgBtnPageOverlay = new KryptonRibbonGroupButton();
            _rgBtnPageFooter = new KryptonRibbonGroupButton();
            _rgText = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple11 = new KryptonRibbonGroupTriple();
            _rgBtnTextBox = new KryptonRibbonGroupButton();
            _rgBtnAdvancedText = new KryptonRibbonGroupButton();
            _rgBtnRichText = new KryptonRibbonGroupButton();
            _rgIllustration = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple12 = new KryptonRibbonGroupTriple();
            _rgBtnPicture = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple13 = new KryptonRibbonGroupTriple();
            _rgBtnShape = new KryptonRibbonGroupButton();
            _shapeContexMenu = new KryptonContextMenu();
            kryptonContextMenuHeading2 = new KryptonContextMenuHeading();
            kryptonContextMenuImageSelect4 = new KryptonContextMenuImageSelect();
            _giometrShapeImageList = new ImageList(components);
            kryptonContextMenuSeparator2 = new KryptonContextMenuSeparator();
            kryptonContextMenuHeading1 = new KryptonContextMenuHeading();
            kryptonContextMenuImageSelect5 = new KryptonContextMenuImageSelect();
            _lineShapeImageList = new ImageList(components);
            kryptonContextMenuSeparator3 = new KryptonContextMenuSeparator();
            kryptonContextMenuHeading3 = new KryptonContextMenuHeading();
            kryptonContextMenuImageSelect6 = new KryptonContextMenuImageSelect();
            _otherShapeImageList = new ImageList(components);
            _rgBtnZipCode = new KryptonRibbonGroupButton();
            _rgBtnBarCode = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple14 = new KryptonRibbonGroupTriple();
            _rgBtnChart = new KryptonRibbonGroupButton();
            _rgBtnWidget = new KryptonRibbonGroupButton();
            _rgBtnWinFormControl = new KryptonRibbonGroupButton();
            _rgContainer = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple15 = new KryptonRibbonGroupTriple();
            _rgBtnDataBand = new KryptonRibbonGroupButton();
            _rgBtnGroupBand = new KryptonRibbonGroupButton();
            _rgBtnBandContainer = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple16 = new KryptonRibbonGroupTriple();
            _rgBtnSideBySide = new KryptonRibbonGroupButton();
            _rgBtnCrossBand = new KryptonRibbonGroupButton();
            kryptonRibbonGroupSeparator2 = new KryptonRibbonGroupSeparator();
            kryptonRibbonGroupTriple18 = new KryptonRibbonGroupTriple();
            _rgBtnHeader = new KryptonRibbonGroupButton();
            _rgBtnDetail = new KryptonRibbonGroupButton();
            _rgBtnFooter = new KryptonRibbonGroupButton();
            kryptonRibbonGroupSeparator3 = new KryptonRibbonGroupSeparator();
            kryptonRibbonGroupTriple17 = new KryptonRibbonGroupTriple();
            _rgBtnSubReport = new KryptonRibbonGroupButton();
            _rgBtnContent = new KryptonRibbonGroupButton();
            _rgBtnPivotTable = new KryptonRibbonGroupButton();
            _rgObsolete = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple19 = new KryptonRibbonGroupTriple();
            _rgBtnGroupHeader = new KryptonRibbonGroupButton();
            _rgBtnGroupFooter = new KryptonRibbonGroupButton();
            _rtLayout = new KryptonRibbonTab();
            _rgPageLayout = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple20 = new KryptonRibbonGroupTriple();
            _rgBtnPageOrientation = new KryptonRibbonGroupButton();
            _pageOrientationContextMenu = new KryptonContextMenu();
            kryptonContextMenuItems4 = new KryptonContextMenuItems();
            _orientationPortraitContextMenuItem = new KryptonContextMenuItem();
            _orientationLandscapeContextMenuItem = new KryptonContextMenuItem();
            _rgBtnPageSize = new KryptonRibbonGroupButton();
            _pageSizeContextMenu = new KryptonContextMenu();
            _pageSizeContextMenuItems = new KryptonContextMenuItems();
            kryptonContextMenuItem1 = new KryptonContextMenuItem();
            _rgBtnPageMargins = new KryptonRibbonGroupButton();
            _rgArrangement = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple21 = new KryptonRibbonGroupTriple();
            _rgBtnSizeToGrid = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple22 = new KryptonRibbonGroupTriple();
            _rgBtnMoveForward = new KryptonRibbonGroupButton();
            _moveForwardContextMenu = new KryptonContextMenu();
            kryptonContextMenuItems2 = new KryptonContextMenuItems();
            _moveForwardContextMenuItem = new KryptonContextMenuItem();
            _bringToFrontContextMenuItem = new KryptonContextMenuItem();
            _rgBtnMoveBack = new KryptonRibbonGroupButton();
            _moveBackContextMenu = new KryptonContextMenu();
            kryptonContextMenuItems3 = new KryptonContextMenuItems();
            _moveBackContextMenuItem = new KryptonContextMenuItem();
            _sendToBackContextMenuItem = new KryptonContextMenuItem();
            _rgBtnAlignObjects = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple23 = new KryptonRibbonGroupTriple();
            _rgBtnSize = new KryptonRibbonGroupButton();
            _controlsResizeContextMenu = new KryptonContextMenu();
            kryptonContextMenuItems5 = new KryptonContextMenuItems();
            _controlsSameWidthContextMenuItem = new KryptonContextMenuItem();
            _controlsSameHeightContextMenuItem = new KryptonContextMenuItem();
            _controlsSameSizeContextMenuItem = new KryptonContextMenuItem();
            _rtView = new KryptonRibbonTab();
            _rgShowHide = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple33 = new KryptonRibbonGroupTriple();
            _showGridRibbonGroupCheckBox = new KryptonRibbonGroupCheckBox();
            _snapToGridRibbonGroupCheckBox = new KryptonRibbonGroupCheckBox();
            _showRulersRibbonGroupCheckBox = new KryptonRibbonGroupCheckBox();
            kryptonRibbonGroupTriple34 = new KryptonRibbonGroupTriple();
            _showObjectBoundsRibbonGroupCheckBox = new KryptonRibbonGroupCheckBox();
            _showControlImagesCheckBox = new KryptonRibbonGroupCheckBox();
            _autoLayoutBandsRibbonGroupCheckBox = new KryptonRibbonGroupCheckBox();
            _rgZoomAndPan = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple31 = new KryptonRibbonGroupTriple();
            _rgBtnZoom = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple26 = new KryptonRibbonGroupTriple();
            _rgBtnZoomIn = new KryptonRibbonGroupButton();
            _rgBtnZoomOut = new KryptonRibbonGroupButton();
            _rgBtnZoomDynamic = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple27 = new KryptonRibbonGroupTriple();
            _rgBtnZoomRegion = new KryptonRibbonGroupButton();
            _rgBtnPan = new KryptonRibbonGroupButton();
            _rgBtnSelect = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple28 = new KryptonRibbonGroupTriple();
            _rgBtnZoomActual = new KryptonRibbonGroupButton();
            kryptonRibbonGroupLines7 = new KryptonRibbonGroupLines();
            _rgBtnFitToPageWidth = new KryptonRibbonGroupButton();
            _rgBtnFitToWholePage = new KryptonRibbonGroupButton();
            kryptonRibbonGroup3 = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple29 = new KryptonRibbonGroupTriple();
            _rgBtnWindowProperties = new KryptonRibbonGroupButton();
            _rgBtnWindowDocumentTree = new KryptonRibbonGroupButton();
            _rgBtnWindowDataSource = new KryptonRibbonGroupButton();
            kryptonRibbonGroupTriple30 = new KryptonRibbonGroupTriple();
            _rgBtnWindowErrorList = new KryptonRibbonGroupButton();
            _rtDocument = new KryptonRibbonTab();
            _rgScriptSettings = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple25 = new KryptonRibbonGroupTriple();
            _scriptLanguage = new KryptonRibbonGroupButton();
            _scriptLanguageContextMenu = new KryptonContextMenu();
            kryptonContextMenuItems12 = new KryptonContextMenuItems();
            _csScriptMenuItem = new KryptonContextMenuItem();
            _visualBasicMenuItem = new KryptonContextMenuItem();
            _customScriptMenuItem = new KryptonContextMenuItem();
            _documentImports = new KryptonRibbonGroupButton();
            _rgDocumentRendering = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple37 = new KryptonRibbonGroupTriple();
            _documentSinglePass = new KryptonRibbonGroupButton();
            _documentDoublePass = new KryptonRibbonGroupButton();
            _rgDocumentSettings = new KryptonRibbonGroup();
            kryptonRibbonGroupTriple35 = new KryptonRibbonGroupTriple();
            _documentParameters = new KryptonRibbonGroupButton();
            _documentDataSources = new KryptonRibbonGroupButton();
            kryptonRibbonGroupSeparator5 = new KryptonRibbonGroupSeparator();
            kryptonRibbonGroupLines2 = new KryptonRibbonGroupLines();
            _documentMasterReportLabel = new KryptonRibbonGroupLabel();
            _documentMasterReport = new KryptonRibbonGroupComboBox();
            _bordersContextMenu = new KryptonContextMenu();
            _contextMenuStripTextFill = new ContextMenuStrip(components);
            _contextMenuStripFill = new ContextMenuStrip(components);
            _dockingManager = new KryptonDockingManager();
            _dockableWorkspace = new KryptonDockableWorkspace();
            _splitContainerMain = new KryptonSplitContainer();
            _ribbonBindingPanel = new RibbonBindingPanel();
            _reportDesigner = new ReportDesigner.UnlicensedReportDesigner();
            kryptonContextMenuItem2 = new KryptonContextMenuItem();
            kryptonContextMenuImageSelect1 = new KryptonContextMenuImageSelect();
            kryptonContextMenuItem3 = new KryptonContextMenuItem();
            kryptonContextMenuColorColumns1 = new KryptonContextMenuColorColumns();
            kryptonContextMenuImageSelect2 = new KryptonContextMenuImageSelect();
            kryptonContextMenuItems7 = new KryptonContextMenuItems();
            kryptonContextMenuItems8 = new KryptonContextMenuItems();
            kryptonContextMenuItems9 = new KryptonContextMenuItems();
            kryptonContextMenuImageSelect3 = new KryptonContextMenuImageSelect();
            kryptonContextMenuItems6 = new KryptonContextMenuItems();
            kryptonContextMenuItems10 = new KryptonContextMenuItems();
            kryptonContextMenuItems11 = new KryptonContextMenuItems();
            _fitToContainerBoundsButton = new KryptonRibbonGroupButton();
            _statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_dockableWorkspace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_splitContainerMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_splitContainerMain.Panel1)).BeginInit();
            _splitContainerMain.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_splitContainerMain.Panel2)).BeginInit();
            _splitContainerMain.Panel2.SuspendLayout();
            _splitContainerMain.SuspendLayout();
            SuspendLayout();
            // 
            // lp
            // 
            lp.SetLocalization(lp, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(_kryptonManager, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            // 
            // statusStrip
            // 
            _statusStrip.Font = new Font("Segoe UI", 9F);
            _statusStrip.Items.AddRange(new ToolStripItem[] {
            pageNumberStatusToolStripDropDownButton,
            textToolStripStatusLabel,
            unitStatusToolStripDropDownButton});
            lp.SetLocalization(_statusStrip, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _statusStrip.Location = new System.Drawing.Point(0, 611);
            _statusStrip.Name = "_statusStrip";
            _statusStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            _statusStrip.Size = new System.Drawing.Size(892, 22);
            _statusStrip.TabIndex = 2;
            _statusStrip.Text = "statusStrip1";
            pageNumberStatusToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            pageNumberStatusToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            lp.SetLocalization(pageNumberStatusToolStripDropDownButton, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            pageNumberStatusToolStripDropDownButton.Name = "pageNumberStatusToolStripDropDownButton";
            pageNumberStatusToolStripDropDownButton.Size = new System.Drawing.Size(263, 20);
            pageNumberStatusToolStripDropDownButton.Text = "pageNumberStatusToolStripDropDownButton";
            pageNumberStatusToolStripDropDownButton.TextAlign = ContentAlignment.MiddleLeft;
            textToolStripStatusLabel.Enabled = false;
            lp.SetLocalization(textToolStripStatusLabel, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            textToolStripStatusLabel.Name = "textToolStripStatusLabel";
            textToolStripStatusLabel.Size = new System.Drawing.Size(400, 17);
            textToolStripStatusLabel.Spring = true;
            textToolStripStatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            unitStatusToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            unitStatusToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            lp.SetLocalization(unitStatusToolStripDropDownButton, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            unitStatusToolStripDropDownButton.Name = "unitStatusToolStripDropDownButton";
            unitStatusToolStripDropDownButton.Size = new System.Drawing.Size(214, 20);
            unitStatusToolStripDropDownButton.Text = "unitStatusToolStripDropDownButton";
            unitStatusToolStripDropDownButton.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _ribbon
            // 
            this._ribbon.ButtonSpecs.AddRange(new ButtonSpecAny[] {
            _btnHelp});
            this._ribbon.InDesignHelperMode = true;
            lp.SetLocalization(_ribbon, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _ribbon.Name = "_ribbon";
            _ribbon.RibbonAppButton.AppButtonImage = RibbonResources.AppButton24;
            _ribbon.RibbonAppButton.AppButtonMenuItems.AddRange(new KryptonContextMenuItemBase[] {
            _contextMenuMainNew,
            _contextMenuMainOpen,
            _contextMenuMainSave,
            _contextMenuMainSaveAs,
            kryptonContextMenuSeparator1,
            _contextMenuMainSelectLanguage});
            _ribbon.RibbonAppButton.AppButtonShowRecentDocs = false;
            _ribbon.RibbonAppButton.AppButtonSpecs.AddRange(new ButtonSpecAppMenu[] {
            _settingsButtonSpecAppMenu,
            _exitButtonSpecAppMenu});
            _ribbon.RibbonTabs.AddRange(new KryptonRibbonTab[] {
            _rtHome,
            _rtInsert,
            _rtLayout,
            _rtView,
            _rtDocument});
            _ribbon.SelectedContext = null;
            _ribbon.SelectedTab = _rtLayout;
            _ribbon.Size = new System.Drawing.Size(892, 115);
            _ribbon.TabIndex = 1;
            lp.SetLocalization(_btnHelp, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            this._btnHelp.UniqueName = "3638E0F64BF340A3FF9BAF7144B0D6E0";
            lp.SetLocalization(_contextMenuMainNew, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuMainNew.Text = "Menu Item";
            lp.SetLocalization(_contextMenuMainOpen, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuMainOpen.Text = "Menu Item";
            lp.SetLocalization(_contextMenuMainSave, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuMainSave.Text = "Menu Item";
            lp.SetLocalization(_contextMenuMainSaveAs, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuMainSaveAs.Text = "Menu Item";
            lp.SetLocalization(kryptonContextMenuSeparator1, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(_contextMenuMainSelectLanguage, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuMainSelectLanguage.Text = "Menu Item";
            _settingsButtonSpecAppMenu.Image = RibbonResources.Parameters16;
            lp.SetLocalization(_settingsButtonSpecAppMenu, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _settingsButtonSpecAppMenu.Style = PaletteButtonStyle.Standalone;
            _settingsButtonSpecAppMenu.Text = "Settings";
            _settingsButtonSpecAppMenu.UniqueName = "207C245A70FA4BAD69A6632EFD7AA0CF";
            _settingsButtonSpecAppMenu.Click += new System.EventHandler(_settingsButtonSpecAppMenu_Click);
            lp.SetLocalization(_exitButtonSpecAppMenu, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _exitButtonSpecAppMenu.Style = PaletteButtonStyle.Standalone;
            _exitButtonSpecAppMenu.Text = "Exit Designer";
            _exitButtonSpecAppMenu.Type = PaletteButtonSpecStyle.Close;
            _exitButtonSpecAppMenu.UniqueName = "FC7411FF956A4E073897AE382512FC23";
            _exitButtonSpecAppMenu.Click += new System.EventHandler(_exitButtonSpecAppMenu_Click);
            _rtHome.Groups.AddRange(new KryptonRibbonGroup[] {
            _rgClipboard,
            _rgFont,
            _rgAlign,
            _rgBordersAndFill,
            _rgStyles,
            _rgSelect,
            _rgScript});
            _rtHome.KeyTip = "H";
            lp.SetLocalization(_rtHome, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rtHome.Text = "Home";
            _rgClipboard.AllowCollapsed = false;
            _rgClipboard.DialogBoxLauncher = false;
            _rgClipboard.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple1,
            kryptonRibbonGroupTriple2});
            lp.SetLocalization(_rgClipboard, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgClipboard.TextLine1 = "Clipboard";
            kryptonRibbonGroupTriple1.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnPaste});
            lp.SetLocalization(kryptonRibbonGroupTriple1, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple1.MinimumSize = GroupItemSize.Large;
            _rgBtnPaste.ImageLarge = RibbonResources.ClipboardPaste32;
            _rgBtnPaste.KeyTip = "V";
            lp.SetLocalization(_rgBtnPaste, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnPaste.TextLine1 = "Paste";
            kryptonRibbonGroupTriple2.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnCut,
            _rgBtnCopy,
            _rgBtnDelete});
            lp.SetLocalization(kryptonRibbonGroupTriple2, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple2.MaximumSize = GroupItemSize.Medium;
            _rgBtnCut.ImageSmall = RibbonResources.ClipboardCut16;
            _rgBtnCut.KeyTip = "X";
            lp.SetLocalization(_rgBtnCut, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnCut.TextLine1 = "Cut";
            _rgBtnCopy.ImageSmall = RibbonResources.ClipboardCopy16;
            _rgBtnCopy.KeyTip = "C";
            lp.SetLocalization(_rgBtnCopy, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnCopy.TextLine1 = "Copy";
            _rgBtnDelete.ImageSmall = RibbonResources.ClipboardDelete16;
            _rgBtnDelete.KeyTip = "D";
            lp.SetLocalization(_rgBtnDelete, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnDelete.TextLine1 = "Delete";
            _rgFont.Image = RibbonResources.FontTextColor16;
            this._rgFont.Items.AddRange(new KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupLines1});
            _rgFont.KeyTipDialogLauncher = "FD";
            lp.SetLocalization(_rgFont, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgFont.TextLine1 = "Font";
            _rgFont.DialogBoxLauncherClick += new System.EventHandler(this._rgFont_DialogBoxLauncherClick);
            this.kryptonRibbonGroupLines1.Items.AddRange(new KryptonRibbonGroupItem[] {
            this._rgCbFontName,
            this._rgCbFontSize,
            this.kryptonRibbonGroupCluster1,
            this.kryptonRibbonGroupCluster2,
            this.kryptonRibbonGroupCluster3,
            this.kryptonRibbonGroupCluster4});
            lp.SetLocalization(kryptonRibbonGroupLines1, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgCbFontName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            _rgCbFontName.AutoCompleteSource = AutoCompleteSource.ListItems;
            _rgCbFontName.DropDownWidth = 128;
            _rgCbFontName.FormattingEnabled = false;
            _rgCbFontName.ItemHeight = 15;
            _rgCbFontName.KeyTip = "FN";
            lp.SetLocalization(_rgCbFontName, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgCbFontName.MaximumSize = new System.Drawing.Size(128, 0);
            _rgCbFontName.MinimumSize = new System.Drawing.Size(128, 0);
            _rgCbFontName.Text = "";
            _rgCbFontName.KeyDown += _rgCbFontName_KeyDown;
            _rgCbFontName.SelectedIndexChanged += new System.EventHandler(_rgCbFontName_SelectedIndexChanged);
            _rgCbFontSize.DropDownWidth = 45;
            _rgCbFontSize.FormattingEnabled = false;
            _rgCbFontSize.ItemHeight = 15;
            _rgCbFontSize.KeyTip = "FS";
            lp.SetLocalization(_rgCbFontSize, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgCbFontSize.MaximumSize = new System.Drawing.Size(45, 0);
            _rgCbFontSize.MinimumSize = new System.Drawing.Size(45, 0);
            _rgCbFontSize.Text = "";
            _rgCbFontSize.KeyDown += new KeyEventHandler(this._rgCbFontSize_KeyDown);
            _rgCbFontSize.SelectedIndexChanged += new System.EventHandler(this._rgCbFontSize_SelectedIndexChanged);
            kryptonRibbonGroupCluster1.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnFontBold,
            _rgBtnFontItalic,
            _rgBtnFontUnderline});
            lp.SetLocalization(kryptonRibbonGroupCluster1, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnFontBold.ButtonType = GroupButtonType.Check;
            _rgBtnFontBold.ImageSmall = RibbonResources.FontBold16;
            _rgBtnFontBold.KeyTip = "1";
            lp.SetLocalization(_rgBtnFontBold, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnFontBold.ToolTipBody = "Bold";
            _rgBtnFontBold.Click += new System.EventHandler(this._rgBtnFontBold_Click);
            _rgBtnFontItalic.ButtonType = GroupButtonType.Check;
            _rgBtnFontItalic.ImageSmall = RibbonResources.FontItalic16;
            _rgBtnFontItalic.KeyTip = "2";
            lp.SetLocalization(_rgBtnFontItalic, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnFontItalic.ToolTipBody = "Italic";
            _rgBtnFontItalic.Click += new System.EventHandler(this._rgBtnFontItalic_Click);
            _rgBtnFontUnderline.ButtonType = GroupButtonType.Check;
            _rgBtnFontUnderline.ImageSmall = RibbonResources.FontUnderline16;
            _rgBtnFontUnderline.KeyTip = "3";
            lp.SetLocalization(_rgBtnFontUnderline, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnFontUnderline.ToolTipBody = "Underline";
            _rgBtnFontUnderline.Click += new System.EventHandler(this._rgBtnFontUnderline_Click);
            kryptonRibbonGroupCluster2.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnFontIncSize,
            _rgBtnFontDecSize});
            lp.SetLocalization(kryptonRibbonGroupCluster2, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnFontIncSize.ImageSmall = RibbonResources.FontFontSizeIncrease16;
            _rgBtnFontIncSize.KeyTip = "4";
            lp.SetLocalization(_rgBtnFontIncSize, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnFontIncSize.ToolTipBody = "Increase font size";
            _rgBtnFontIncSize.Click += new System.EventHandler(this._rgBtnFontIncSize_Click);
            _rgBtnFontDecSize.ImageSmall = RibbonResources.FontFontSizeDecrease16;
            _rgBtnFontDecSize.KeyTip = "5";
            lp.SetLocalization(_rgBtnFontDecSize, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnFontDecSize.ToolTipBody = "Decrease font size";
            _rgBtnFontDecSize.Click += new System.EventHandler(this._rgBtnFontDecSize_Click);
            lp.SetLocalization(kryptonRibbonGroupCluster3, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupCluster4.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnClearFormat});
            lp.SetLocalization(kryptonRibbonGroupCluster4, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnClearFormat.ImageSmall = RibbonResources.FontClearFormat16;
            _rgBtnClearFormat.KeyTip = "FC";
            lp.SetLocalization(_rgBtnClearFormat, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnClearFormat.ToolTipBody = "Use style only";
            _rgAlign.DialogBoxLauncher = false;
            _rgAlign.Image = RibbonResources.AlignContentMiddleCenter16;
            _rgAlign.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple3,
            kryptonRibbonGroupTriple4,
            kryptonRibbonGroupTriple5,
            kryptonRibbonGroupSeparator1,
            kryptonRibbonGroupTriple6});
            lp.SetLocalization(_rgAlign, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgAlign.TextLine1 = "Alignment";
            kryptonRibbonGroupTriple3.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnAlignTL,
            _rgBtnAlignML,
            _rgBtnAlignBL});
            lp.SetLocalization(kryptonRibbonGroupTriple3, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple3.MaximumSize = GroupItemSize.Small;
            _rgBtnAlignTL.ButtonType = GroupButtonType.Check;
            _rgBtnAlignTL.ImageSmall = RibbonResources.AlignContentTopLeft16;
            _rgBtnAlignTL.KeyTip = "TL";
            lp.SetLocalization(_rgBtnAlignTL, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnAlignTL.TextLine1 = "TopLeft";
            _rgBtnAlignTL.ToolTipBody = "Align Top Left";
            _rgBtnAlignTL.Click += new System.EventHandler(this._rgBtnAlign_Click);
            _rgBtnAlignML.ButtonType = GroupButtonType.Check;
            _rgBtnAlignML.ImageSmall = RibbonResources.AlignContentMiddleLeft16;
            _rgBtnAlignML.KeyTip = "ML";
            lp.SetLocalization(_rgBtnAlignML, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnAlignML.TextLine1 = "MiddleLeft";
            _rgBtnAlignML.ToolTipBody = "Align Middle Left";
            _rgBtnAlignML.Click += new System.EventHandler(this._rgBtnAlign_Click);
            _rgBtnAlignBL.ButtonType = GroupButtonType.Check;
            _rgBtnAlignBL.ImageSmall = RibbonResources.AlignContentBottomLeft16;
            _rgBtnAlignBL.KeyTip = "BL";
            lp.SetLocalization(_rgBtnAlignBL, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnAlignBL.TextLine1 = "BottomLeft";
            _rgBtnAlignBL.ToolTipBody = "Align Bottom Left";
            _rgBtnAlignBL.Click += new System.EventHandler(this._rgBtnAlign_Click);
            kryptonRibbonGroupTriple4.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnAlignTC,
            _rgBtnAlignMC,
            _rgBtnAlignBC});
            lp.SetLocalization(kryptonRibbonGroupTriple4, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple4.MaximumSize = GroupItemSize.Small;
            _rgBtnAlignTC.ButtonType = GroupButtonType.Check;
            _rgBtnAlignTC.ImageSmall = RibbonResources.AlignContentTopCenter16;
            _rgBtnAlignTC.KeyTip = "TC";
            lp.SetLocalization(_rgBtnAlignTC, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnAlignTC.TextLine1 = "TopCenter";
            _rgBtnAlignTC.ToolTipBody = "Align Top Center";
            _rgBtnAlignTC.Click += new System.EventHandler(this._rgBtnAlign_Click);
            _rgBtnAlignMC.ButtonType = GroupButtonType.Check;
            _rgBtnAlignMC.ImageSmall = RibbonResources.AlignContentMiddleCenter16;
            _rgBtnAlignMC.KeyTip = "MC";
            lp.SetLocalization(_rgBtnAlignMC, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnAlignMC.TextLine1 = "MiddleCenter";
            _rgBtnAlignMC.ToolTipBody = "Align Middle Center";
            _rgBtnAlignMC.Click += new System.EventHandler(this._rgBtnAlign_Click);
            _rgBtnAlignBC.ButtonType = GroupButtonType.Check;
            _rgBtnAlignBC.ImageSmall = RibbonResources.AlignContentBottomCenter16;
            _rgBtnAlignBC.KeyTip = "BC";
            lp.SetLocalization(_rgBtnAlignBC, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnAlignBC.TextLine1 = "BorromCenter";
            _rgBtnAlignBC.ToolTipBody = "Align Bottom Center";
            _rgBtnAlignBC.Click += new System.EventHandler(this._rgBtnAlign_Click);
            kryptonRibbonGroupTriple5.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnAlignTR,
            _rgBtnAlignMR,
            _rgBtnAlignBR});
            lp.SetLocalization(kryptonRibbonGroupTriple5, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple5.MaximumSize = GroupItemSize.Small;
            _rgBtnAlignTR.ButtonType = GroupButtonType.Check;
            _rgBtnAlignTR.ImageSmall = RibbonResources.AlignContentTopRight16;
            _rgBtnAlignTR.KeyTip = "TR";
            lp.SetLocalization(_rgBtnAlignTR, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnAlignTR.TextLine1 = "TopRight";
            _rgBtnAlignTR.ToolTipBody = "Align Top Right";
            _rgBtnAlignTR.Click += new System.EventHandler(this._rgBtnAlign_Click);
            _rgBtnAlignMR.ButtonType = GroupButtonType.Check;
            _rgBtnAlignMR.ImageSmall = RibbonResources.AlignContentMiddleRight16;
            _rgBtnAlignMR.KeyTip = "MR";
            lp.SetLocalization(_rgBtnAlignMR, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnAlignMR.TextLine1 = "MiddleRight";
            _rgBtnAlignMR.ToolTipBody = "Align Middle Right";
            _rgBtnAlignMR.Click += new System.EventHandler(this._rgBtnAlign_Click);
            _rgBtnAlignBR.ButtonType = GroupButtonType.Check;
            _rgBtnAlignBR.ImageSmall = RibbonResources.AlignContentBottomRight16;
            _rgBtnAlignBR.KeyTip = "BR";
            lp.SetLocalization(_rgBtnAlignBR, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnAlignBR.TextLine1 = "BottomRight";
            _rgBtnAlignBR.ToolTipBody = "Align Bottom Right";
            _rgBtnAlignBR.Click += new System.EventHandler(this._rgBtnAlign_Click);
            lp.SetLocalization(kryptonRibbonGroupSeparator1, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple6.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnRotate});
            lp.SetLocalization(kryptonRibbonGroupTriple6, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple6.MinimumSize = GroupItemSize.Large;
            _rgBtnRotate.ButtonType = GroupButtonType.Split;
            _rgBtnRotate.ImageLarge = RibbonResources.AlignContentRotate32;
            _rgBtnRotate.KeyTip = "A";
            _rgBtnRotate.KryptonContextMenu = _contextMenuRotate;
            lp.SetLocalization(_rgBtnRotate, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnRotate.TextLine1 = "Angle";
            _rgBtnRotate.ToolTipBody = "Rotate content to angle";
            _contextMenuRotate.Items.AddRange(new KryptonContextMenuItemBase[] {
            kryptonContextMenuItems1});
            lp.SetLocalization(_contextMenuRotate, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuItems1.Items.AddRange(new KryptonContextMenuItemBase[] {
            _contextMenuItem0,
            _contextMenuItem90,
            _contextMenuItem180,
            _contextMenuItem270});
            lp.SetLocalization(kryptonContextMenuItems1, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuItem0.CheckOnClick = true;
            lp.SetLocalization(_contextMenuItem0, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuItem0.Text = "0 Degree";
            _contextMenuItem0.Click += new System.EventHandler(this._contextMenuItemRotate_Click);
            _contextMenuItem90.CheckOnClick = true;
            lp.SetLocalization(_contextMenuItem90, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuItem90.Text = "90 Degrees";
            _contextMenuItem90.Click += new System.EventHandler(this._contextMenuItemRotate_Click);
            _contextMenuItem180.CheckOnClick = true;
            lp.SetLocalization(_contextMenuItem180, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuItem180.Text = "180 Degrees";
            _contextMenuItem180.Click += new System.EventHandler(this._contextMenuItemRotate_Click);
            _contextMenuItem270.CheckOnClick = true;
            lp.SetLocalization(_contextMenuItem270, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuItem270.Text = "270 Degrees";
            _contextMenuItem270.Click += new System.EventHandler(this._contextMenuItemRotate_Click);
            _rgBordersAndFill.DialogBoxLauncher = false;
            _rgBordersAndFill.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple32});
            lp.SetLocalization(_rgBordersAndFill, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBordersAndFill.TextLine1 = "Appearance";
            kryptonRibbonGroupTriple32.Items.AddRange(new KryptonRibbonGroupItem[] {
            kryptonRibbonGroupButton3});
            lp.SetLocalization(kryptonRibbonGroupTriple32, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupButton3.ImageLarge = RibbonResources.BorderMargins32;
            kryptonRibbonGroupButton3.ImageSmall = RibbonResources.BorderMargins16;
            kryptonRibbonGroupButton3.KeyTip = "MO";
            lp.SetLocalization(kryptonRibbonGroupButton3, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupButton3.TextLine1 = "Margin";
            kryptonRibbonGroupButton3.ToolTipBody = "Margins";
            kryptonRibbonGroupButton3.Click += new System.EventHandler(this.kryptonRibbonGroupButton3_Click);
            _rgStyles.DialogBoxLauncher = false;
            _rgStyles.Image = RibbonResources.StyleEditor16;
            _rgStyles.Items.AddRange(new KryptonRibbonGroupContainer[] {
            _rgGalleryStyle,
            _styleSetGroupTriple});
            _rgStyles.KeyTipDialogLauncher = "SD";
            lp.SetLocalization(_rgStyles, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgStyles.TextLine1 = "Styles";
            _rgStyles.DialogBoxLauncherClick += new System.EventHandler(this._rgStyles_DialogBoxLauncherClick);
            _rgGalleryStyle.ImageLarge = RibbonResources.StyleGallery32;
            _rgGalleryStyle.ImageList = _imageListStyles;
            _rgGalleryStyle.KeyTip = "G";
            _rgGalleryStyle.LargeItemCount = 4;
            lp.SetLocalization(_rgGalleryStyle, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgGalleryStyle.SelectedIndexChanged += new System.EventHandler(this._rgGalleryStyle_SelectedIndexChanged);
            _rgGalleryStyle.TrackingImage += new System.EventHandler<ImageSelectEventArgs>(this._rgGalleryStyle_TrackingImage);
            _rgGalleryStyle.GalleryDropMenu += new System.EventHandler<GalleryDropMenuEventArgs>(this._rgGalleryStyle_GalleryDropMenu);
            _imageListStyles.ColorDepth = ColorDepth.Depth24Bit;
            _imageListStyles.ImageSize = new System.Drawing.Size(64, 48);
            lp.SetLocalization(_imageListStyles, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _imageListStyles.TransparentColor = Color.Transparent;
            _styleSetGroupTriple.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnStyleEditor,
            _styleSetLabel,
            _styleSetSwitcherComboBox});
            lp.SetLocalization(_styleSetGroupTriple, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _styleSetGroupTriple.MaximumSize = GroupItemSize.Medium;
            _rgBtnStyleEditor.ImageLarge = RibbonResources.StyleEditor32;
            _rgBtnStyleEditor.ImageSmall = Properties.Resources.StyleEditor16;
            _rgBtnStyleEditor.KeyTip = "SE";
            lp.SetLocalization(_rgBtnStyleEditor, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnStyleEditor.TextLine1 = "Edit";
            _rgBtnStyleEditor.TextLine2 = "Style";
            _rgBtnStyleEditor.ToolTipBody = "Edit document styles";
            _rgBtnStyleEditor.Click += new System.EventHandler(this._rgBtnStyleEditor_Click);
            lp.SetLocalization(_styleSetLabel, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _styleSetLabel.TextLine1 = "Style Collection";
            _styleSetSwitcherComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _styleSetSwitcherComboBox.DropDownWidth = 121;
            _styleSetSwitcherComboBox.FormattingEnabled = false;
            _styleSetSwitcherComboBox.ItemHeight = 15;
            lp.SetLocalization(_styleSetSwitcherComboBox, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _styleSetSwitcherComboBox.Text = "";
            _styleSetSwitcherComboBox.DropDown += new System.EventHandler(this._styleSetSwitcherComboBox_DropDown);
            _styleSetSwitcherComboBox.SelectedIndexChanged += new System.EventHandler(this._styleSetSwitcherComboBox_SelectedIndexChanged);
            _rgSelect.DialogBoxLauncher = false;
            _rgSelect.Image = RibbonResources.SelectionSelect16;
            _rgSelect.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple8});
            lp.SetLocalization(_rgSelect, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgSelect.TextLine1 = "Select";
            _rgSelect.Visible = false;
            kryptonRibbonGroupTriple8.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnSelectOld,
            _rgBtnSelectAll,
            _rgBtnExpanSelection});
            lp.SetLocalization(kryptonRibbonGroupTriple8, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple8.MaximumSize = GroupItemSize.Medium;
            _rgBtnSelectOld.ImageSmall = RibbonResources.SelectionSelect16;
            _rgBtnSelectOld.KeyTip = "SS";
            lp.SetLocalization(_rgBtnSelectOld, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnSelectOld.TextLine1 = "Select";
            _rgBtnSelectOld.Visible = false;
            _rgBtnSelectAll.ImageSmall = RibbonResources.SelectionSelectAll16;
            lp.SetLocalization(_rgBtnSelectAll, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnSelectAll.TextLine1 = "Select All";
            _rgBtnSelectAll.Visible = false;
            lp.SetLocalization(_rgBtnExpanSelection, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnExpanSelection.TextLine1 = "Expand Selection";
            _rgBtnExpanSelection.Visible = false;
            _rgScript.DialogBoxLauncher = false;
            _rgScript.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple24});
            _rgScript.KeyTipGroup = "S";
            lp.SetLocalization(_rgScript, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgScript.TextLine1 = "Script";
            kryptonRibbonGroupTriple24.Items.AddRange(new KryptonRibbonGroupItem[] {
            _bScriptBrowser,
            _bCheckScript});
            lp.SetLocalization(kryptonRibbonGroupTriple24, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple24.MinimumSize = GroupItemSize.Large;
            _bScriptBrowser.KeyTip = "SB";
            lp.SetLocalization(_bScriptBrowser, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _bScriptBrowser.TextLine1 = "Script";
            _bScriptBrowser.TextLine2 = "Browser";
            _bCheckScript.KeyTip = "SC";
            lp.SetLocalization(_bCheckScript, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _bCheckScript.TextLine1 = "Check";
            _bCheckScript.TextLine2 = "Script";
            _rtInsert.Groups.AddRange(new KryptonRibbonGroup[] {
            _rgPage,
            _rgText,
            _rgIllustration,
            _rgContainer,
            _rgObsolete});
            _rtInsert.KeyTip = "I";
            lp.SetLocalization(_rtInsert, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rtInsert.Text = "Insert";
            _rgPage.AllowCollapsed = false;
            _rgPage.DialogBoxLauncher = false;
            _rgPage.Image = RibbonResources.InsertNewPage16;
            _rgPage.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple9,
            kryptonRibbonGroupTriple10});
            lp.SetLocalization(_rgPage, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgPage.TextLine1 = "Page";
            kryptonRibbonGroupTriple9.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnNewPage});
            lp.SetLocalization(kryptonRibbonGroupTriple9, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple9.MinimumSize = GroupItemSize.Large;
            _rgBtnNewPage.ImageLarge = RibbonResources.InsertNewPage32;
            _rgBtnNewPage.KeyTip = "PN";
            lp.SetLocalization(_rgBtnNewPage, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnNewPage.TextLine1 = "New";
            _rgBtnNewPage.TextLine2 = "Page";
            kryptonRibbonGroupTriple10.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnPageHeader,
            _rgBtnPageOverlay,
            _rgBtnPageFooter});
            lp.SetLocalization(kryptonRibbonGroupTriple10, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple10.MaximumSize = GroupItemSize.Medium;
            _rgBtnPageHeader.ImageSmall = RibbonResources.InsertPageHeader16;
            _rgBtnPageHeader.KeyTip = "PH";
            lp.SetLocalization(_rgBtnPageHeader, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnPageHeader.TextLine1 = "Page Header";
            _rgBtnPageOverlay.ImageSmall = RibbonResources.InsertPageOverlay16;
            _rgBtnPageOverlay.KeyTip = "PO";
            lp.SetLocalization(_rgBtnPageOverlay, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnPageOverlay.TextLine1 = "Page Overlay";
            _rgBtnPageFooter.ImageSmall = RibbonResources.InsertPageFooter16;
            _rgBtnPageFooter.KeyTip = "PF";
            lp.SetLocalization(_rgBtnPageFooter, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnPageFooter.TextLine1 = "Page Footer";
            _rgText.DialogBoxLauncher = false;
            _rgText.Image = RibbonResources.InsertTextBox16;
            _rgText.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple11});
            lp.SetLocalization(_rgText, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgText.TextLine1 = "Text";
            kryptonRibbonGroupTriple11.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnTextBox,
            _rgBtnAdvancedText,
            _rgBtnRichText});
            lp.SetLocalization(kryptonRibbonGroupTriple11, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple11.MaximumSize = GroupItemSize.Medium;
            _rgBtnTextBox.ImageSmall = RibbonResources.InsertTextBox16;
            _rgBtnTextBox.KeyTip = "T";
            lp.SetLocalization(_rgBtnTextBox, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnTextBox.TextLine1 = "TextBox";
            _rgBtnAdvancedText.ImageSmall = RibbonResources.InsertAdvancedText16;
            _rgBtnAdvancedText.KeyTip = "A";
            lp.SetLocalization(_rgBtnAdvancedText, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnAdvancedText.TextLine1 = "AdvancedText";
            _rgBtnRichText.ImageSmall = RibbonResources.InsertRichText16;
            _rgBtnRichText.KeyTip = "R";
            lp.SetLocalization(_rgBtnRichText, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnRichText.TextLine1 = "RichText";
            _rgIllustration.DialogBoxLauncher = false;
            _rgIllustration.Image = RibbonResources.InsertPicture16;
            _rgIllustration.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple12,
            kryptonRibbonGroupTriple13,
            kryptonRibbonGroupTriple14});
            lp.SetLocalization(_rgIllustration, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgIllustration.TextLine1 = "Illustration";
            kryptonRibbonGroupTriple12.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnPicture});
            lp.SetLocalization(kryptonRibbonGroupTriple12, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple12.MinimumSize = GroupItemSize.Large;
            _rgBtnPicture.ImageLarge = RibbonResources.InsertPicture32;
            _rgBtnPicture.KeyTip = "PI";
            lp.SetLocalization(_rgBtnPicture, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnPicture.TextLine1 = "Picture";
            kryptonRibbonGroupTriple13.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnShape,
            _rgBtnZipCode,
            _rgBtnBarCode});
            lp.SetLocalization(kryptonRibbonGroupTriple13, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple13.MaximumSize = GroupItemSize.Medium;
            _rgBtnShape.ButtonType = GroupButtonType.Split;
            _rgBtnShape.ImageSmall = RibbonResources.InsertShapes16;
            _rgBtnShape.KeyTip = "S";
            _rgBtnShape.KryptonContextMenu = _shapeContexMenu;
            lp.SetLocalization(_rgBtnShape, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnShape.TextLine1 = "Shape";
            _shapeContexMenu.Items.AddRange(new KryptonContextMenuItemBase[] {
            kryptonContextMenuHeading2,
            kryptonContextMenuImageSelect4,
            kryptonContextMenuSeparator2,
            kryptonContextMenuHeading1,
            kryptonContextMenuImageSelect5,
            kryptonContextMenuSeparator3,
            kryptonContextMenuHeading3,
            kryptonContextMenuImageSelect6});
            lp.SetLocalization(_shapeContexMenu, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuHeading2.ExtraText = "";
            lp.SetLocalization(kryptonContextMenuHeading2, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuHeading2.Text = "Geometric";
            kryptonContextMenuImageSelect4.ImageIndexEnd = 4;
            kryptonContextMenuImageSelect4.ImageIndexStart = 0;
            kryptonContextMenuImageSelect4.ImageList = _giometrShapeImageList;
            lp.SetLocalization(kryptonContextMenuImageSelect4, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuImageSelect4.Tag = "Geometric";
            _giometrShapeImageList.ImageStream = (ImageListStreamer)resources.GetObject("_giometrShapeImageList.ImageStream");
            lp.SetLocalization(_giometrShapeImageList, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _giometrShapeImageList.TransparentColor = Color.Transparent;
            _giometrShapeImageList.Images.SetKeyName(0, "shape_cirkle16.png");
            _giometrShapeImageList.Images.SetKeyName(1, "shape_parallelogram16.png");
            _giometrShapeImageList.Images.SetKeyName(2, "shape_square16.png");
            _giometrShapeImageList.Images.SetKeyName(3, "shape_triangle16.png");
            _giometrShapeImageList.Images.SetKeyName(4, "shape_diamond16.png");
            lp.SetLocalization(kryptonContextMenuSeparator2, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuHeading1.ExtraText = "";
            lp.SetLocalization(kryptonContextMenuHeading1, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuHeading1.Text = "Lines";
            kryptonContextMenuImageSelect5.ImageIndexEnd = 1;
            kryptonContextMenuImageSelect5.ImageIndexStart = 0;
            kryptonContextMenuImageSelect5.ImageList = _lineShapeImageList;
            lp.SetLocalization(kryptonContextMenuImageSelect5, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuImageSelect5.Tag = "Lines";
            _lineShapeImageList.ImageStream = (ImageListStreamer)resources.GetObject("_lineShapeImageList.ImageStream");
            lp.SetLocalization(_lineShapeImageList, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _lineShapeImageList.TransparentColor = Color.Transparent;
            _lineShapeImageList.Images.SetKeyName(0, "shape_right_line16.png");
            _lineShapeImageList.Images.SetKeyName(1, "shape_left_line16.png");
            lp.SetLocalization(kryptonContextMenuSeparator3, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuHeading3.ExtraText = "";
            lp.SetLocalization(kryptonContextMenuHeading3, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuHeading3.Text = "Other";
            kryptonContextMenuImageSelect6.ImageIndexEnd = 7;
            kryptonContextMenuImageSelect6.ImageIndexStart = 0;
            kryptonContextMenuImageSelect6.ImageList = _otherShapeImageList;
            lp.SetLocalization(kryptonContextMenuImageSelect6, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuImageSelect6.Tag = "Other";
            _otherShapeImageList.ImageStream = (ImageListStreamer)resources.GetObject("_otherShapeImageList.ImageStream");
            lp.SetLocalization(_otherShapeImageList, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _otherShapeImageList.TransparentColor = Color.Transparent;
            _otherShapeImageList.Images.SetKeyName(0, "shape_rounded_square16.png");
            _otherShapeImageList.Images.SetKeyName(1, "shape_arrow_top16.png");
            _otherShapeImageList.Images.SetKeyName(2, "shape_arrow_right16.png");
            _otherShapeImageList.Images.SetKeyName(3, "shape_arrow_left16.png");
            _otherShapeImageList.Images.SetKeyName(4, "shape_arrow_bottom16.png");
            _otherShapeImageList.Images.SetKeyName(5, "shape_pentagon16.png");
            _otherShapeImageList.Images.SetKeyName(6, "shape_cross16.png");
            _otherShapeImageList.Images.SetKeyName(7, "shape_star16.png");
            _rgBtnZipCode.ImageSmall = RibbonResources.InsertZipCode16;
            _rgBtnZipCode.KeyTip = "Z";
            lp.SetLocalization(_rgBtnZipCode, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnZipCode.TextLine1 = "ZipCode";
            _rgBtnBarCode.ImageSmall = RibbonResources.InsertBarCode16;
            lp.SetLocalization(_rgBtnBarCode, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnBarCode.TextLine1 = "BarCode";
            kryptonRibbonGroupTriple14.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnChart,
            _rgBtnWidget,
            _rgBtnWinFormControl});
            lp.SetLocalization(kryptonRibbonGroupTriple14, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple14.MaximumSize = GroupItemSize.Medium;
            _rgBtnChart.ImageSmall = RibbonResources.InsertChart16;
            _rgBtnChart.KeyTip = "CH";
            lp.SetLocalization(_rgBtnChart, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnChart.TextLine1 = "Chart";
            _rgBtnWidget.ImageSmall = RibbonResources.InsertWidget16;
            _rgBtnWidget.KeyTip = "WG";
            lp.SetLocalization(_rgBtnWidget, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnWidget.TextLine1 = "Widget";
            _rgBtnWinFormControl.ImageSmall = RibbonResources.InsertWindowsControl16;
            _rgBtnWinFormControl.KeyTip = "WF";
            lp.SetLocalization(_rgBtnWinFormControl, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnWinFormControl.TextLine1 = "WinFormsControl";
            _rgContainer.DialogBoxLauncher = false;
            _rgContainer.Image = RibbonResources.InsertDataBand16;
            _rgContainer.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple15,
            kryptonRibbonGroupTriple16,
            kryptonRibbonGroupSeparator2,
            kryptonRibbonGroupTriple18,
            kryptonRibbonGroupSeparator3,
            kryptonRibbonGroupTriple17});
            lp.SetLocalization(_rgContainer, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgContainer.TextLine1 = "Container";
            kryptonRibbonGroupTriple15.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnDataBand,
            _rgBtnGroupBand,
            _rgBtnBandContainer});
            lp.SetLocalization(kryptonRibbonGroupTriple15, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple15.MaximumSize = GroupItemSize.Medium;
            _rgBtnDataBand.ImageSmall = RibbonResources.InsertDataBand16;
            _rgBtnDataBand.KeyTip = "DB";
            lp.SetLocalization(_rgBtnDataBand, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnDataBand.TextLine1 = "DataBand";
            _rgBtnGroupBand.ImageSmall = RibbonResources.InsertGroupBand16;
            _rgBtnGroupBand.KeyTip = "GB";
            lp.SetLocalization(_rgBtnGroupBand, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnGroupBand.TextLine1 = "GroupBand";
            _rgBtnBandContainer.ImageSmall = RibbonResources.InsertBandContainer16;
            _rgBtnBandContainer.KeyTip = "BC";
            lp.SetLocalization(_rgBtnBandContainer, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnBandContainer.TextLine1 = "BandConatiner";
            kryptonRibbonGroupTriple16.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnSideBySide,
            _rgBtnCrossBand});
            lp.SetLocalization(kryptonRibbonGroupTriple16, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple16.MaximumSize = GroupItemSize.Medium;
            _rgBtnSideBySide.ImageSmall = RibbonResources.InsertSideBySide16;
            _rgBtnSideBySide.KeyTip = "SB";
            lp.SetLocalization(_rgBtnSideBySide, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnSideBySide.TextLine1 = "SideBySide";
            _rgBtnCrossBand.ImageSmall = RibbonResources.InsertCrossBand16;
            _rgBtnCrossBand.KeyTip = "CB";
            lp.SetLocalization(_rgBtnCrossBand, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnCrossBand.TextLine1 = "CrossBand";
            lp.SetLocalization(kryptonRibbonGroupSeparator2, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple18.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnHeader,
            _rgBtnDetail,
            _rgBtnFooter});
            lp.SetLocalization(kryptonRibbonGroupTriple18, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple18.MaximumSize = GroupItemSize.Medium;
            _rgBtnHeader.ImageSmall = RibbonResources.InsertHeader16;
            _rgBtnHeader.KeyTip = "H";
            lp.SetLocalization(_rgBtnHeader, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnHeader.TextLine1 = "Header";
            _rgBtnDetail.ImageSmall = RibbonResources.InsertDetail16;
            _rgBtnDetail.KeyTip = "DT";
            lp.SetLocalization(_rgBtnDetail, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnDetail.TextLine1 = "Detail";
            _rgBtnFooter.ImageSmall = RibbonResources.InsertFooter16;
            _rgBtnFooter.KeyTip = "F";
            lp.SetLocalization(_rgBtnFooter, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnFooter.TextLine1 = "Footer";
            lp.SetLocalization(kryptonRibbonGroupSeparator3, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple17.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnSubReport,
            _rgBtnContent,
            _rgBtnPivotTable});
            lp.SetLocalization(kryptonRibbonGroupTriple17, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple17.MaximumSize = GroupItemSize.Medium;
            _rgBtnSubReport.ImageSmall = RibbonResources.InsertSubReport16;
            _rgBtnSubReport.KeyTip = "SR";
            lp.SetLocalization(_rgBtnSubReport, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnSubReport.TextLine1 = "SubReport";
            _rgBtnContent.ImageSmall = RibbonResources.InsertContent16;
            _rgBtnContent.KeyTip = "CC";
            lp.SetLocalization(_rgBtnContent, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnContent.TextLine1 = "Content";
            _rgBtnPivotTable.ImageSmall = RibbonResources.InsertPivotTable16;
            _rgBtnPivotTable.KeyTip = "PT";
            lp.SetLocalization(_rgBtnPivotTable, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnPivotTable.TextLine1 = "PivotTable";
            _rgObsolete.AllowCollapsed = false;
            _rgObsolete.DialogBoxLauncher = false;
            _rgObsolete.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple19});
            lp.SetLocalization(_rgObsolete, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgObsolete.TextLine1 = "Obsolete";
            kryptonRibbonGroupTriple19.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnGroupHeader,
            _rgBtnGroupFooter});
            lp.SetLocalization(kryptonRibbonGroupTriple19, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple19.MaximumSize = GroupItemSize.Medium;
            _rgBtnGroupHeader.ImageSmall = RibbonResources.InsertGroupHeader16;
            _rgBtnGroupHeader.KeyTip = "GH";
            lp.SetLocalization(_rgBtnGroupHeader, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnGroupHeader.TextLine1 = "GroupHeader";
            _rgBtnGroupFooter.ImageSmall = RibbonResources.InsertGroupFooter16;
            _rgBtnGroupFooter.KeyTip = "GF";
            lp.SetLocalization(_rgBtnGroupFooter, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnGroupFooter.TextLine1 = "GroupFooter";
            _rtLayout.Groups.AddRange(new KryptonRibbonGroup[] {
            _rgPageLayout,
            _rgArrangement});
            _rtLayout.KeyTip = "L";
            lp.SetLocalization(_rtLayout, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rtLayout.Text = "Layout";
            _rgPageLayout.DialogBoxLauncher = false;
            _rgPageLayout.Image = RibbonResources.InsertNewPage16;
            _rgPageLayout.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple20});
            lp.SetLocalization(_rgPageLayout, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgPageLayout.TextLine1 = "Page Layout";
            kryptonRibbonGroupTriple20.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnPageOrientation,
            _rgBtnPageSize,
            _rgBtnPageMargins});
            lp.SetLocalization(kryptonRibbonGroupTriple20, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple20.MinimumSize = GroupItemSize.Large;
            _rgBtnPageOrientation.ButtonType = GroupButtonType.Split;
            _rgBtnPageOrientation.ImageLarge = RibbonResources.PageOrientation32;
            _rgBtnPageOrientation.KryptonContextMenu = _pageOrientationContextMenu;
            lp.SetLocalization(_rgBtnPageOrientation, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnPageOrientation.TextLine1 = "Orientation";
            _rgBtnPageOrientation.ToolTipBody = "Determines the page orientation.";
            _pageOrientationContextMenu.Items.AddRange(new KryptonContextMenuItemBase[] {
            kryptonContextMenuItems4});
            lp.SetLocalization(_pageOrientationContextMenu, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuItems4.Items.AddRange(new KryptonContextMenuItemBase[] {
            _orientationPortraitContextMenuItem,
            _orientationLandscapeContextMenuItem});
            lp.SetLocalization(kryptonContextMenuItems4, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _orientationPortraitContextMenuItem.Image = RibbonResources.PageOrientationPortrait32;
            lp.SetLocalization(_orientationPortraitContextMenuItem, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _orientationPortraitContextMenuItem.Text = "Portrait";
            _orientationPortraitContextMenuItem.Click += new System.EventHandler(_orientationPortraitContextMenuItem_Click);
            _orientationLandscapeContextMenuItem.Image = RibbonResources.PageOrientationLandscape32;
            lp.SetLocalization(_orientationLandscapeContextMenuItem, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _orientationLandscapeContextMenuItem.Text = "Landscape";
            _orientationLandscapeContextMenuItem.Click += new System.EventHandler(_orientationLandscapeContextMenuItem_Click);
            _rgBtnPageSize.ButtonType = GroupButtonType.Split;
            _rgBtnPageSize.ImageLarge = RibbonResources.PageSize32;
            _rgBtnPageSize.KryptonContextMenu = _pageSizeContextMenu;
            lp.SetLocalization(_rgBtnPageSize, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnPageSize.TextLine1 = "Size";
            _rgBtnPageSize.ToolTipBody = "Determines the size of page";
            _rgBtnPageSize.DropDown += new System.EventHandler<ContextMenuArgs>(this._rgBtnPageSize_DropDown);
            _pageSizeContextMenu.Items.AddRange(new KryptonContextMenuItemBase[] {
            _pageSizeContextMenuItems});
            lp.SetLocalization(_pageSizeContextMenu, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _pageSizeContextMenuItems.Items.AddRange(new KryptonContextMenuItemBase[] {
            kryptonContextMenuItem1});
            lp.SetLocalization(_pageSizeContextMenuItems, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _pageSizeContextMenuItems.StandardStyle = false;
            kryptonContextMenuItem1.ExtraText = "Extra text";
            kryptonContextMenuItem1.Image = RibbonResources.BlankImage32;
            lp.SetLocalization(kryptonContextMenuItem1, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuItem1.Text = "Text";
            _rgBtnPageMargins.ButtonType = GroupButtonType.Split;
            _rgBtnPageMargins.ImageLarge = RibbonResources.PageMargins32;
            lp.SetLocalization(_rgBtnPageMargins, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnPageMargins.TextLine1 = "Margins";
            _rgBtnPageMargins.Visible = false;
            _rgArrangement.AllowCollapsed = false;
            _rgArrangement.DialogBoxLauncher = false;
            _rgArrangement.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple21,
            kryptonRibbonGroupTriple22,
            kryptonRibbonGroupTriple23});
            lp.SetLocalization(_rgArrangement, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgArrangement.TextLine1 = "Arrangement";
            kryptonRibbonGroupTriple21.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnSizeToGrid});
            lp.SetLocalization(kryptonRibbonGroupTriple21, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple21.MinimumSize = GroupItemSize.Large;
            _rgBtnSizeToGrid.ImageLarge = RibbonResources.LayoutSizeToGrid32;
            lp.SetLocalization(_rgBtnSizeToGrid, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnSizeToGrid.TextLine1 = "Size to";
            _rgBtnSizeToGrid.TextLine2 = "Grid";
            _rgBtnSizeToGrid.ToolTipBody = "Size to grid";
            _rgBtnSizeToGrid.Click += new System.EventHandler(this._rgBtnSizeToGrid_Click);
            kryptonRibbonGroupTriple22.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnMoveForward,
            _rgBtnMoveBack,
            _rgBtnAlignObjects});
            lp.SetLocalization(kryptonRibbonGroupTriple22, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple22.MinimumSize = GroupItemSize.Large;
            _rgBtnMoveForward.ButtonType = GroupButtonType.DropDown;
            _rgBtnMoveForward.ImageLarge = RibbonResources.LayoutMoveForward32;
            _rgBtnMoveForward.ImageSmall = RibbonResources.LayoutMoveForward16;
            _rgBtnMoveForward.KeyTip = "F";
            _rgBtnMoveForward.KryptonContextMenu = _moveForwardContextMenu;
            lp.SetLocalization(_rgBtnMoveForward, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnMoveForward.TextLine1 = "Move Forward";
            _moveForwardContextMenu.Items.AddRange(new KryptonContextMenuItemBase[] {
            kryptonContextMenuItems2});
            lp.SetLocalization(_moveForwardContextMenu, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuItems2.Items.AddRange(new KryptonContextMenuItemBase[] {
            _moveForwardContextMenuItem,
            _bringToFrontContextMenuItem});
            lp.SetLocalization(kryptonContextMenuItems2, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(_moveForwardContextMenuItem, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _moveForwardContextMenuItem.Text = "Move Forward";
            lp.SetLocalization(_bringToFrontContextMenuItem, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _bringToFrontContextMenuItem.Text = "Bring to Front";
            _rgBtnMoveBack.ButtonType = GroupButtonType.DropDown;
            _rgBtnMoveBack.ImageLarge = RibbonResources.LayoutMoveBack32;
            _rgBtnMoveBack.ImageSmall = RibbonResources.LayoutMoveBack16;
            _rgBtnMoveBack.KryptonContextMenu = _moveBackContextMenu;
            lp.SetLocalization(_rgBtnMoveBack, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnMoveBack.TextLine1 = "Move Back";
            _moveBackContextMenu.Items.AddRange(new KryptonContextMenuItemBase[] {
            kryptonContextMenuItems3});
            lp.SetLocalization(_moveBackContextMenu, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuItems3.Items.AddRange(new KryptonContextMenuItemBase[] {
            _moveBackContextMenuItem,
            _sendToBackContextMenuItem});
            lp.SetLocalization(kryptonContextMenuItems3, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(_moveBackContextMenuItem, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _moveBackContextMenuItem.Text = "Move Back";
            lp.SetLocalization(_sendToBackContextMenuItem, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _sendToBackContextMenuItem.Text = "Send to Back";
            _rgBtnAlignObjects.ImageLarge = RibbonResources.LayoutAlign32;
            _rgBtnAlignObjects.ImageSmall = RibbonResources.LayoutAlign16;
            _rgBtnAlignObjects.KeyTip = "A";
            lp.SetLocalization(_rgBtnAlignObjects, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnAlignObjects.TextLine1 = "Align Objects";
            kryptonRibbonGroupTriple23.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnSize,
            _fitToContainerBoundsButton});
            lp.SetLocalization(kryptonRibbonGroupTriple23, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple23.MinimumSize = GroupItemSize.Large;
            _rgBtnSize.ButtonType = GroupButtonType.Split;
            _rgBtnSize.ImageLarge = RibbonResources.LayoutSize32;
            _rgBtnSize.KryptonContextMenu = _controlsResizeContextMenu;
            lp.SetLocalization(_rgBtnSize, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnSize.TextLine1 = "Size";
            _rgBtnSize.ToolTipBody = "Resize selected elements";
            _controlsResizeContextMenu.Items.AddRange(new KryptonContextMenuItemBase[] {
            kryptonContextMenuItems5});
            lp.SetLocalization(_controlsResizeContextMenu, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuItems5.Items.AddRange(new KryptonContextMenuItemBase[] {
            this._controlsSameWidthContextMenuItem,
            this._controlsSameHeightContextMenuItem,
            this._controlsSameSizeContextMenuItem});
            lp.SetLocalization(kryptonContextMenuItems5, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _controlsSameWidthContextMenuItem.Image = RibbonResources.LayoutSizeSameWidth16;
            lp.SetLocalization(_controlsSameWidthContextMenuItem, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _controlsSameWidthContextMenuItem.Text = "Same Width";
            _controlsSameWidthContextMenuItem.Click += new System.EventHandler(this._controlsSameWidthContextMenuItem_Click);
            _controlsSameHeightContextMenuItem.Image = RibbonResources.LayoutSizeSameHeight16;
            lp.SetLocalization(_controlsSameHeightContextMenuItem, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _controlsSameHeightContextMenuItem.Text = "Same Height";
            _controlsSameHeightContextMenuItem.Click += new System.EventHandler(this._controlsSameHeightContextMenuItem_Click);
            _controlsSameSizeContextMenuItem.Image = RibbonResources.LayoutSizeSameSize16;
            lp.SetLocalization(_controlsSameSizeContextMenuItem, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _controlsSameSizeContextMenuItem.Text = "Same Size";
            _controlsSameSizeContextMenuItem.Click += new System.EventHandler(this._controlsSameSizeContextMenuItem_Click);
            // 
            // _rtView
            // 
            _rtView.Groups.AddRange(new KryptonRibbonGroup[] {
            _rgShowHide,
            _rgZoomAndPan,
            kryptonRibbonGroup3});
            _rtView.KeyTip = "V";
            lp.SetLocalization(_rtView, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rtView.Text = "View";
            _rgShowHide.DialogBoxLauncher = false;
            _rgShowHide.Image = RibbonResources.ShowHideGroup16;
            _rgShowHide.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple33,
            kryptonRibbonGroupTriple34});
            lp.SetLocalization(_rgShowHide, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgShowHide.TextLine1 = "Show/Hide";
            kryptonRibbonGroupTriple33.Items.AddRange(new KryptonRibbonGroupItem[] {
            _showGridRibbonGroupCheckBox,
            _snapToGridRibbonGroupCheckBox,
            _showRulersRibbonGroupCheckBox});
            lp.SetLocalization(kryptonRibbonGroupTriple33, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple33.MaximumSize = GroupItemSize.Medium;
            _showGridRibbonGroupCheckBox.KeyTip = "G";
            lp.SetLocalization(_showGridRibbonGroupCheckBox, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _showGridRibbonGroupCheckBox.TextLine1 = "ShowGrid";
            _snapToGridRibbonGroupCheckBox.KeyTip = "S";
            lp.SetLocalization(_snapToGridRibbonGroupCheckBox, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _snapToGridRibbonGroupCheckBox.TextLine1 = "SnapToGrid";
            _showRulersRibbonGroupCheckBox.KeyTip = "R";
            lp.SetLocalization(_showRulersRibbonGroupCheckBox, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _showRulersRibbonGroupCheckBox.TextLine1 = "ShowRules";
            kryptonRibbonGroupTriple34.Items.AddRange(new KryptonRibbonGroupItem[] {
            _showObjectBoundsRibbonGroupCheckBox,
            _showControlImagesCheckBox,
            _autoLayoutBandsRibbonGroupCheckBox});
            lp.SetLocalization(kryptonRibbonGroupTriple34, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple34.MaximumSize = GroupItemSize.Medium;
            _showObjectBoundsRibbonGroupCheckBox.KeyTip = "B";
            lp.SetLocalization(_showObjectBoundsRibbonGroupCheckBox, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _showObjectBoundsRibbonGroupCheckBox.TextLine1 = "ShowObjectBounds";
            lp.SetLocalization(_showControlImagesCheckBox, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _showControlImagesCheckBox.TextLine1 = "ShowControlImages";
            _autoLayoutBandsRibbonGroupCheckBox.KeyTip = "L";
            lp.SetLocalization(_autoLayoutBandsRibbonGroupCheckBox, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _autoLayoutBandsRibbonGroupCheckBox.TextLine1 = "AutoLayoutBands";
            _rgZoomAndPan.DialogBoxLauncher = false;
            _rgZoomAndPan.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple31,
            kryptonRibbonGroupTriple26,
            kryptonRibbonGroupTriple27,
            kryptonRibbonGroupTriple28,
            kryptonRibbonGroupLines7});
            lp.SetLocalization(_rgZoomAndPan, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgZoomAndPan.TextLine1 = "Zoom & Pan";
            kryptonRibbonGroupTriple31.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnZoom});
            lp.SetLocalization(kryptonRibbonGroupTriple31, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple31.MinimumSize = GroupItemSize.Large;
            _rgBtnZoom.ImageLarge = RibbonResources.ZoomZoom32;
            lp.SetLocalization(_rgBtnZoom, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnZoom.TextLine1 = "Zoom";
            _rgBtnZoom.Visible = false;
            kryptonRibbonGroupTriple26.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnZoomIn,
            _rgBtnZoomOut,
            _rgBtnZoomDynamic});
            lp.SetLocalization(kryptonRibbonGroupTriple26, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple26.MaximumSize = GroupItemSize.Small;
            kryptonRibbonGroupTriple26.Visible = false;
            _rgBtnZoomIn.ButtonType = GroupButtonType.Check;
            _rgBtnZoomIn.ImageSmall = RibbonResources.ZoomZoomIn16;
            _rgBtnZoomIn.KeyTip = "I";
            lp.SetLocalization(_rgBtnZoomIn, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnZoomIn.TextLine1 = "Zoom in";
            _rgBtnZoomOut.ButtonType = GroupButtonType.Check;
            _rgBtnZoomOut.ImageSmall = RibbonResources.ZoomZoomOut16;
            _rgBtnZoomOut.KeyTip = "O";
            lp.SetLocalization(_rgBtnZoomOut, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnZoomOut.TextLine1 = "Zoom out";
            _rgBtnZoomDynamic.ButtonType = GroupButtonType.Check;
            _rgBtnZoomDynamic.ImageSmall = RibbonResources.ZoomZoomDynamic16;
            _rgBtnZoomDynamic.KeyTip = "D";
            lp.SetLocalization(_rgBtnZoomDynamic, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnZoomDynamic.TextLine1 = "Dynamic Zoom";
            kryptonRibbonGroupTriple27.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnZoomRegion,
            _rgBtnPan,
            _rgBtnSelect});
            lp.SetLocalization(kryptonRibbonGroupTriple27, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple27.MaximumSize = GroupItemSize.Small;
            _rgBtnZoomRegion.ButtonType = GroupButtonType.Check;
            _rgBtnZoomRegion.ImageSmall = RibbonResources.ZoomRegionZoom16;
            _rgBtnZoomRegion.KeyTip = "Y";
            lp.SetLocalization(_rgBtnZoomRegion, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnZoomRegion.TextLine1 = "Zoom Region";
            _rgBtnPan.ButtonType = GroupButtonType.Check;
            _rgBtnPan.ImageSmall = RibbonResources.ZoomPan16;
            _rgBtnPan.KeyTip = "P";
            lp.SetLocalization(_rgBtnPan, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnPan.TextLine1 = "Pan";
            _rgBtnSelect.ButtonType = GroupButtonType.Check;
            _rgBtnSelect.ImageSmall = RibbonResources.SelectionSelect16;
            _rgBtnSelect.KeyTip = "S";
            lp.SetLocalization(_rgBtnSelect, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnSelect.TextLine1 = "Select";
            _rgBtnSelect.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this._rgBtnSelect_PropertyChanged);
            kryptonRibbonGroupTriple28.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnZoomActual});
            lp.SetLocalization(kryptonRibbonGroupTriple28, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnZoomActual.ButtonType = GroupButtonType.Check;
            _rgBtnZoomActual.ImageLarge = RibbonResources.ZoomActualSize32;
            _rgBtnZoomActual.KeyTip = "A";
            lp.SetLocalization(_rgBtnZoomActual, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnZoomActual.TextLine1 = "100%";
            kryptonRibbonGroupLines7.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnFitToPageWidth,
            _rgBtnFitToWholePage});
            lp.SetLocalization(kryptonRibbonGroupLines7, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnFitToPageWidth.ButtonType = GroupButtonType.Check;
            _rgBtnFitToPageWidth.ImageSmall = RibbonResources.ZoomFitToPageWidth16;
            _rgBtnFitToPageWidth.KeyTip = "ZW";
            lp.SetLocalization(_rgBtnFitToPageWidth, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnFitToPageWidth.TextLine1 = "Fit to Page Width";
            _rgBtnFitToWholePage.ButtonType = GroupButtonType.Check;
            _rgBtnFitToWholePage.ImageSmall = RibbonResources.ZoomFitToWholePage16;
            _rgBtnFitToWholePage.KeyTip = "ZP";
            lp.SetLocalization(_rgBtnFitToWholePage, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnFitToWholePage.TextLine1 = "Fit to Whole Page";
            kryptonRibbonGroup3.DialogBoxLauncher = false;
            kryptonRibbonGroup3.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple29,
            kryptonRibbonGroupTriple30});
            lp.SetLocalization(kryptonRibbonGroup3, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroup3.TextLine1 = "Windows";
            kryptonRibbonGroupTriple29.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnWindowProperties,
            _rgBtnWindowDocumentTree,
            _rgBtnWindowDataSource});
            lp.SetLocalization(kryptonRibbonGroupTriple29, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple29.MaximumSize = GroupItemSize.Medium;
            _rgBtnWindowProperties.ImageSmall = RibbonResources.WindowsProperties16;
            _rgBtnWindowProperties.KeyTip = "1";
            lp.SetLocalization(_rgBtnWindowProperties, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnWindowProperties.TextLine1 = "Properties";
            _rgBtnWindowProperties.ToolTipBody = "Properties window";
            _rgBtnWindowProperties.Click += new System.EventHandler(this._rgBtnWindowProperties_Click);
            _rgBtnWindowDocumentTree.ImageSmall = RibbonResources.WindowsDocumentTree16;
            _rgBtnWindowDocumentTree.KeyTip = "2";
            lp.SetLocalization(_rgBtnWindowDocumentTree, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnWindowDocumentTree.TextLine1 = "DocumentTree";
            _rgBtnWindowDocumentTree.ToolTipBody = "DocumentTree window";
            _rgBtnWindowDocumentTree.Click += new System.EventHandler(this._rgBtnWindowDocumentTree_Click);
            _rgBtnWindowDataSource.ImageSmall = RibbonResources.WindowsDatasSource16;
            _rgBtnWindowDataSource.KeyTip = "3";
            lp.SetLocalization(_rgBtnWindowDataSource, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnWindowDataSource.TextLine1 = "DataSources";
            _rgBtnWindowDataSource.ToolTipBody = "DataSources window";
            _rgBtnWindowDataSource.Click += new System.EventHandler(this._rgBtnWindowDataSource_Click);
            kryptonRibbonGroupTriple30.Items.AddRange(new KryptonRibbonGroupItem[] {
            _rgBtnWindowErrorList});
            lp.SetLocalization(kryptonRibbonGroupTriple30, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupTriple30.MaximumSize = GroupItemSize.Medium;
            _rgBtnWindowErrorList.ImageSmall = RibbonResources.WindowsErrorList16;
            _rgBtnWindowErrorList.KeyTip = "4";
            lp.SetLocalization(_rgBtnWindowErrorList, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgBtnWindowErrorList.TextLine1 = "ErrorList";
            _rgBtnWindowErrorList.ToolTipBody = "ErrorList window";
            _rgBtnWindowErrorList.Click += new System.EventHandler(this._rgBtnWindowErrorList_Click);
            // 
            // _rtDocument
            // 
            _rtDocument.Groups.AddRange(new KryptonRibbonGroup[] {
            _rgScriptSettings,
            _rgDocumentRendering,
            _rgDocumentSettings});
            _rtDocument.KeyTip = "D";
            lp.SetLocalization(_rtDocument, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rtDocument.Text = "Document";
            _rgScriptSettings.DialogBoxLauncher = false;
            _rgScriptSettings.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple25});
            lp.SetLocalization(_rgScriptSettings, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgScriptSettings.TextLine1 = "Script";
            kryptonRibbonGroupTriple25.Items.AddRange(new KryptonRibbonGroupItem[] {
            _scriptLanguage,
            _documentImports});
            lp.SetLocalization(kryptonRibbonGroupTriple25, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _scriptLanguage.ButtonType = GroupButtonType.Split;
            _scriptLanguage.ImageLarge = RibbonResources.ScriptCS32;
            _scriptLanguage.ImageSmall = RibbonResources.ScriptCS16;
            _scriptLanguage.KryptonContextMenu = _scriptLanguageContextMenu;
            lp.SetLocalization(_scriptLanguage, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _scriptLanguage.TextLine1 = "Script";
            _scriptLanguage.TextLine2 = "Language";
            _scriptLanguageContextMenu.Items.AddRange(new KryptonContextMenuItemBase[] {
            kryptonContextMenuItems12});
            lp.SetLocalization(_scriptLanguageContextMenu, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuItems12.Items.AddRange(new KryptonContextMenuItemBase[] {
            _csScriptMenuItem,
            _visualBasicMenuItem,
            _customScriptMenuItem});
            lp.SetLocalization(kryptonContextMenuItems12, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _csScriptMenuItem.Checked = true;
            _csScriptMenuItem.CheckState = CheckState.Checked;
            _csScriptMenuItem.Image = RibbonResources.ScriptCS16;
            lp.SetLocalization(_csScriptMenuItem, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _csScriptMenuItem.Text = "C#";
            _csScriptMenuItem.Click += new System.EventHandler(this._csScriptMenuItem_Click);
            _visualBasicMenuItem.Image = RibbonResources.ScriptVB16;
            lp.SetLocalization(_visualBasicMenuItem, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _visualBasicMenuItem.Text = "Visual Basic";
            _visualBasicMenuItem.Click += new System.EventHandler(this._visualBasicMenuItem_Click);
            _customScriptMenuItem.Image = RibbonResources.ScriptCustom16;
            lp.SetLocalization(_customScriptMenuItem, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _customScriptMenuItem.Text = "Custom";
            _customScriptMenuItem.Visible = false;
            _customScriptMenuItem.Click += new System.EventHandler(this._customScriptMenuItem_Click);
            _documentImports.ImageLarge = RibbonResources.Imports32;
            _documentImports.ImageSmall = RibbonResources.Imports32;
            lp.SetLocalization(_documentImports, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _documentImports.TextLine1 = "Imports";
            _documentImports.TextLine2 = "Namespaces...";
            _documentImports.Click += new System.EventHandler(this._documentImports_Click);
            _rgDocumentRendering.DialogBoxLauncher = false;
            _rgDocumentRendering.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple37});
            lp.SetLocalization(_rgDocumentRendering, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgDocumentRendering.TextLine1 = "Rendering";
            kryptonRibbonGroupTriple37.Items.AddRange(new KryptonRibbonGroupItem[] {
            _documentSinglePass,
            _documentDoublePass});
            lp.SetLocalization(kryptonRibbonGroupTriple37, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _documentSinglePass.ButtonType = GroupButtonType.Check;
            _documentSinglePass.Checked = true;
            _documentSinglePass.ImageLarge = RibbonResources.SinglePass32;
            _documentSinglePass.ImageSmall = RibbonResources.SinglePass32;
            lp.SetLocalization(_documentSinglePass, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _documentSinglePass.TextLine1 = "Single";
            _documentSinglePass.TextLine2 = "Pass";
            _documentSinglePass.Click += new System.EventHandler(this._documentSinglePass_Click);
            _documentDoublePass.ButtonType = GroupButtonType.Check;
            _documentDoublePass.ImageLarge = RibbonResources.DoublePass32;
            _documentDoublePass.ImageSmall = RibbonResources.DoublePass32;
            lp.SetLocalization(_documentDoublePass, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _documentDoublePass.TextLine1 = "Double";
            _documentDoublePass.TextLine2 = "Pass";
            _documentDoublePass.Click += new System.EventHandler(this._documentDoublePass_Click);
            _rgDocumentSettings.DialogBoxLauncher = false;
            _rgDocumentSettings.Items.AddRange(new KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple35,
            kryptonRibbonGroupSeparator5,
            kryptonRibbonGroupLines2});
            lp.SetLocalization(_rgDocumentSettings, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _rgDocumentSettings.TextLine1 = "Settings";
            kryptonRibbonGroupTriple35.Items.AddRange(new KryptonRibbonGroupItem[] {
            _documentParameters,
            _documentDataSources});
            lp.SetLocalization(kryptonRibbonGroupTriple35, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _documentParameters.ImageLarge = RibbonResources.Parameters32;
            _documentParameters.ImageSmall = RibbonResources.Parameters16;
            lp.SetLocalization(_documentParameters, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _documentParameters.TextLine1 = "Parameters...";
            _documentParameters.Click += new System.EventHandler(this._documentParameters_Click);
            _documentDataSources.ImageLarge = RibbonResources.DataSources32;
            _documentDataSources.ImageSmall = RibbonResources.DataSettings16;
            lp.SetLocalization(_documentDataSources, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _documentDataSources.TextLine1 = "Data";
            _documentDataSources.TextLine2 = "Sources...";
            _documentDataSources.Click += new System.EventHandler(this._documentDataSources_Click);
            lp.SetLocalization(kryptonRibbonGroupSeparator5, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupLines2.Items.AddRange(new KryptonRibbonGroupItem[] {
            _documentMasterReportLabel,
            _documentMasterReport});
            lp.SetLocalization(kryptonRibbonGroupLines2, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonRibbonGroupLines2.MinimumSize = GroupItemSize.Large;
            lp.SetLocalization(_documentMasterReportLabel, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _documentMasterReportLabel.TextLine1 = "Master";
            _documentMasterReportLabel.TextLine2 = "Report";
            _documentMasterReport.DropDownWidth = 121;
            _documentMasterReport.FormattingEnabled = false;
            _documentMasterReport.ItemHeight = 15;
            lp.SetLocalization(_documentMasterReport, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _documentMasterReport.Text = "";
            _documentMasterReport.LostFocus += new System.EventHandler(this._documentMasterReport_LostFocus);
            _documentMasterReport.KeyDown += new KeyEventHandler(this._documentMasterReport_KeyDown);
            _documentMasterReport.DropDown += new System.EventHandler(this._documentMasterReport_DropDown);
            _documentMasterReport.SelectedIndexChanged += new System.EventHandler(this._documentMasterReport_SelectedIndexChanged);
            lp.SetLocalization(_bordersContextMenu, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuStripTextFill.Font = new Font("Segoe UI", 8.25F);
            lp.SetLocalization(_contextMenuStripTextFill, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuStripTextFill.Name = "contextMenuStrip1";
            _contextMenuStripTextFill.RenderMode = ToolStripRenderMode.System;
            _contextMenuStripTextFill.ShowImageMargin = false;
            this._contextMenuStripTextFill.Size = new System.Drawing.Size(36, 4);
            _contextMenuStripFill.Font = new Font("Segoe UI", 8.25F);
            lp.SetLocalization(_contextMenuStripFill, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _contextMenuStripFill.Name = "contextMenuStrip1";
            _contextMenuStripFill.RenderMode = ToolStripRenderMode.System;
            _contextMenuStripFill.ShowImageMargin = false;
            this._contextMenuStripFill.Size = new System.Drawing.Size(36, 4);
            lp.SetLocalization(_dockingManager, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            this._dockableWorkspace.AutoHiddenHost = false;
            this._dockableWorkspace.CompactFlags = ((ComponentFactory.Krypton.Workspace.CompactFlags) (((ComponentFactory.Krypton.Workspace.CompactFlags.RemoveEmptyCells | ComponentFactory.Krypton.Workspace.CompactFlags.RemoveEmptySequences)
                        | ComponentFactory.Krypton.Workspace.CompactFlags.PromoteLeafs)));
            this._dockableWorkspace.Dock = DockStyle.Fill;
            lp.SetLocalization(_dockableWorkspace, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            this._dockableWorkspace.Location = new System.Drawing.Point(0, 0);
            this._dockableWorkspace.Name = "_dockableWorkspace";
            this._dockableWorkspace.Root.UniqueName = "671FDC8DE0D74A30F29FD75A5DD4E5E5";
            this._dockableWorkspace.Root.WorkspaceControl = this._dockableWorkspace;
            this._dockableWorkspace.ShowMaximizeButton = false;
            this._dockableWorkspace.Size = new System.Drawing.Size(892, 463);
            this._dockableWorkspace.TabIndex = 0;
            this._dockableWorkspace.TabStop = true;
            // 
            // _splitContainerMain
            // 
            _splitContainerMain.Cursor = System.Windows.Forms.Cursors.Default;
            this._splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            lp.SetLocalization(_splitContainerMain, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _splitContainerMain.Location = new System.Drawing.Point(0, 115);
            _splitContainerMain.Name = "_splitContainerMain";
            _splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _splitContainerMain.Panel1
            // 
            _splitContainerMain.Panel1.Controls.Add(this._ribbonBindingPanel);
            lp.SetLocalization(_splitContainerMain.Panel1, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _splitContainerMain.Panel1MinSize = 26;
            // 
            // _splitContainerMain.Panel2
            // 
            _splitContainerMain.Panel2.Controls.Add(this._reportDesigner);
            _splitContainerMain.Panel2.Controls.Add(this._dockableWorkspace);
            lp.SetLocalization(_splitContainerMain.Panel2, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _splitContainerMain.SeparatorStyle = SeparatorStyle.HighProfile;
            _splitContainerMain.Size = new System.Drawing.Size(892, 496);
            _splitContainerMain.SplitterDistance = 26;
            _splitContainerMain.SplitterWidth = 7;
            _splitContainerMain.StateCommon.Separator.Border.Draw = InheritBool.True;
            _splitContainerMain.StateCommon.Separator.Border.DrawBorders = PaletteDrawBorders.TopBottom;
            _splitContainerMain.StateCommon.Separator.Border.Width = 1;
            _splitContainerMain.TabIndex = 0;
            _ribbonBindingPanel.Designer = this._reportDesigner;
            _ribbonBindingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _ribbonBindingPanel.Lexer = null;
            lp.SetLocalization(_ribbonBindingPanel, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _ribbonBindingPanel.Location = new System.Drawing.Point(0, 0);
            _ribbonBindingPanel.MinimumSize = new System.Drawing.Size(0, 26);
            _ribbonBindingPanel.Name = "_ribbonBindingPanel";
            _ribbonBindingPanel.Size = new System.Drawing.Size(892, 26);
            _ribbonBindingPanel.TabIndex = 0;
            _reportDesigner.AutoLayoutBands = false;
            _reportDesigner.DataSourceResolver = null;
            _reportDesigner.Document = null;
            lp.SetLocalization(_reportDesigner, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            _reportDesigner.Location = new System.Drawing.Point(0, 0);
            _reportDesigner.Name = "_reportDesigner";
            _reportDesigner.PageNumber = 0;
            _reportDesigner.ShowDesignTimeWarnings = false;
            _reportDesigner.Size = new System.Drawing.Size(512, 320);
            _reportDesigner.TabIndex = 0;
            lp.SetLocalization(kryptonContextMenuItem2, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuItem2.Text = "Menu Item";
            lp.SetLocalization(kryptonContextMenuImageSelect1, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(kryptonContextMenuItem3, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            kryptonContextMenuItem3.Text = "Menu Item";
            lp.SetLocalization(kryptonContextMenuColorColumns1, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(kryptonContextMenuImageSelect2, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(kryptonContextMenuItems7, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(kryptonContextMenuItems8, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(kryptonContextMenuItems9, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(kryptonContextMenuImageSelect3, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(kryptonContextMenuItems6, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(kryptonContextMenuItems10, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            lp.SetLocalization(kryptonContextMenuItems11, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            this._fitToContainerBoundsButton.ButtonType = GroupButtonType.Check;
            lp.SetLocalization(this._fitToContainerBoundsButton, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            this._fitToContainerBoundsButton.ImageLarge = Properties.Resources.FitContainerBounds32;
            this._fitToContainerBoundsButton.ImageSmall = Properties.Resources.FitContainerBounds16;
            this._fitToContainerBoundsButton.TextLine1 = "Fit to";
            this._fitToContainerBoundsButton.TextLine2 = "Container ";
            // 
            // RibbonDesignerForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(892, 633);
            Controls.Add(_splitContainerMain);
            Controls.Add(_ribbon);
            Controls.Add(_statusStrip);
            Icon = RibbonResources.RSS_icon;
            KeyPreview = true;
            lp.SetLocalization(this, new LocalizationBindCollection(lp, new LocalizationBind[0]));
            MinimumSize = new System.Drawing.Size(500, 500);
            Name = "RibbonDesignerForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "RibbonDesignerForm";
            WindowState = FormWindowState.Maximized;
            Deactivate += new System.EventHandler(this.RibbonDesignerForm_Deactivate);
            FormClosing += new FormClosingEventHandler(this.RibbonDesignerForm_FormClosing);
            FormClosed += new FormClosedEventHandler(this.RibbonDesignerForm_FormClosed);
            Load += new System.EventHandler(this.RibbonDesignerForm_Load);
            KeyDown += new KeyEventHandler(this.RibbonDesignerForm_KeyDown);
            _statusStrip.ResumeLayout(false);
            _statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_dockableWorkspace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_splitContainerMain.Panel1)).EndInit();
            _splitContainerMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_splitContainerMain.Panel2)).EndInit();
            _splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_splitContainerMain)).EndInit();
            _splitContainerMain.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
