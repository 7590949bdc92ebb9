/*
 * Holds the state of a Krypton-based report designer window that is at once a form, a designer
 * tool and a Windows Forms message filter. The first region keeps working objects: the docking
 * workspace and its property, tree, data source and error pages, a context tab manager, custom
 * border and fill buttons, a zoom slider, settings objects, a localization wrapper and a composite
 * preview command. The second region keeps the window's controls: a ribbon of tabs, groups and
 * button containers, plus context menus, image lists, status strip items, docking controls and the
 * report designer control. The static read-only style set folder can only be set during type
 * initialization, so every window sees one value.
 */
using System;
using System.Windows.Forms;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.Designer.Settings;
using GarteTo.Reporting.Designer.RibbonUI.Controls;
using GarteTo.Reporting.Designer.RibbonUI.ContextTabs;
using GarteTo.Reporting.Designer.RibbonUI.Localization;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Docking;
using ComponentFactory.Krypton.Navigator;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Designer.RibbonUI {
    /// <summary>
    /// Designer form
    /// </summary>
    public partial class RibbonDesignerForm:KryptonForm, IDesignerTool, IMessageFilter, IDisposable{
        /// <summary>
        /// Name of not set style collection
        /// </summary>
        public const string NotSetStyleCollectionName = "<not set>";

        #region fields
        /// <summary>
        /// Docking workspace control
        /// </summary>
        private KryptonDockingWorkspace _dockingWorkspace;
        /// <summary>
        /// The folder which contains style set
        /// </summary>
        private static readonly string _styleSetFolder;
        /// <summary>
        /// The folder which contains style set
        /// </summary>
        public static string StyleSetFolder { get { return _styleSetFolder;  } }
        /// <summary>
        /// Context manager
        /// </summary>
        private ContextTabManager _contextTab;
        /// <summary>
        /// Border button
        /// </summary>
        private BorderKryptonRibbonGroupButton _borderRibbonGroupButton;
        /// <summary>
        /// Border and fill button
        /// </summary>
        private FillKryptonRibbonGroupButton _fillRibbonGroupButton;
        /// <summary>
        /// Text fill button
        /// </summary>
        private FillKryptonRibbonGroupClusterButton _textFillRibbonGroupClasterTextButton;
        /// <summary>
        /// Zoom slider
        /// </summary>
        private ZoomSlider _zoomSlider;
        /// <summary>
        /// Settings manager
        /// </summary>           
        private DesignerSettings _settings;
        /// <summary>
        /// Custom xml settings
        /// </summary>
        private Settings.CustomXMLSettings.RibbonDesignerCustomSettings _customXMLFileSettings;
        /// <summary>
        /// Globalization wrapper for the "no style collection" message
        /// </summary>
        private LocalizationWrap _lwNoStyles;
        /// <summary>
        /// Preview command
        /// </summary>
        private CompositeCommand _previewCommand;
        /// <summary>
        /// Auto hidden controls group
        /// </summary>
        private KryptonDockingAutoHiddenGroup _autoHiddenGroup;
        
        /// <summary>
        /// Property grid page
        /// </summary>
        private KryptonPage _pagePropertyGrid;
        /// <summary>
        /// Docunet tree page
        /// </summary>
        private KryptonPage _pageDocumentTree;
        /// <summary>
        /// Data bindings page
        /// </summary>
        private KryptonPage _pageDataSources;
        /// <summary>
        /// Report errors
        /// </summary>
        private KryptonPage _pageErrorList;
        /// <summary>
        /// Folder for settings
        /// </summary>
        private static string _settingsFolderPath;
        /// <summary>
        /// Quick buttons 
        /// </summary>
        private QATButtons _QATButtons;
        /// <summary>
        /// Static, so one value is shared by every designer form in the process and outlives any
        /// single window. It holds false until code assigns it.
        /// </summary>
        private static bool ignoreObsoleteWarning;
        /// <summary>
        /// Like the flag above, this is a static field that starts as false. A change made through
        /// one form is seen by every other form in the same process.
        /// </summary>
        private static bool againShow;

        #endregion

        #region designer fields
        /// <summary>
        /// Container for non-control components. Disposing an IContainer disposes each component
        /// added to it, so components registered here are released with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// KryptonManager sets the palette that Krypton controls use globally. Changing its palette
        /// mode affects every Krypton control of the application, not only this form.
        /// </summary>
        private KryptonManager _kryptonManager;
        /// <summary>
        /// Standard Windows Forms strip. The ToolStripDropDownButton and ToolStripStatusLabel
        /// fields declared further down are item types it can host.
        /// </summary>
        private StatusStrip _statusStrip;
        /// <summary>
        /// Root of the ribbon UI. A KryptonRibbon owns tabs, a tab owns groups, and a group owns
        /// containers such as triples, lines and clusters that hold the buttons.
        /// </summary>
        private KryptonRibbon _ribbon;
        /// <summary>
        /// First ribbon tab. The fields declared after it up to _rtInsert carry clipboard, font,
        /// alignment, border, style and selection names.
        /// </summary>
        private KryptonRibbonTab _rtHome;
        private KryptonRibbonGroup _rgClipboard;
        /// <summary>
        /// A KryptonRibbonGroupTriple lays out from one to three items inside a group, so a group
        /// with more buttons needs several triples.
        /// </summary>
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple1;
        private KryptonRibbonGroupButton _rgBtnPaste;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple2;
        private KryptonRibbonGroupButton _rgBtnCut;
        private KryptonRibbonGroupButton _rgBtnCopy;
        private KryptonRibbonGroupButton _rgBtnDelete;
        private KryptonRibbonGroup _rgFont;
        /// <summary>
        /// A KryptonRibbonGroupLines places its items in rows rather than in the fixed column slots
        /// of a triple.
        /// </summary>
        private KryptonRibbonGroupLines kryptonRibbonGroupLines1;
        private KryptonRibbonGroupComboBoxP _rgCbFontName;
        private KryptonRibbonGroupComboBoxP _rgCbFontSize;
        /// <summary>
        /// A KryptonRibbonGroupCluster joins small buttons into one visual strip, such as the bold,
        /// italic and underline buttons declared next.
        /// </summary>
        private KryptonRibbonGroupCluster kryptonRibbonGroupCluster1;
        private KryptonRibbonGroupClusterButton _rgBtnFontBold;
        private KryptonRibbonGroupClusterButton _rgBtnFontItalic;
        private KryptonRibbonGroupClusterButton _rgBtnFontUnderline;
        private KryptonRibbonGroupCluster kryptonRibbonGroupCluster2;
        private KryptonRibbonGroupClusterButton _rgBtnFontIncSize;
        private KryptonRibbonGroupClusterButton _rgBtnFontDecSize;
        private KryptonRibbonGroupCluster kryptonRibbonGroupCluster3;
        private KryptonRibbonGroupCluster kryptonRibbonGroupCluster4;
        private KryptonRibbonGroupClusterButton _rgBtnClearFormat;
        private KryptonRibbonGroup _rgAlign;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple3;
        private KryptonRibbonGroupButton _rgBtnAlignTL;
        private KryptonRibbonGroupButton _rgBtnAlignML;
        private KryptonRibbonGroupButton _rgBtnAlignBL;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple4;
        private KryptonRibbonGroupButton _rgBtnAlignTC;
        private KryptonRibbonGroupButton _rgBtnAlignMC;
        private KryptonRibbonGroupButton _rgBtnAlignBC;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple5;
        private KryptonRibbonGroupButton _rgBtnAlignTR;
        private KryptonRibbonGroupButton _rgBtnAlignMR;
        private KryptonRibbonGroupButton _rgBtnAlignBR;
        /// <summary>
        /// A KryptonRibbonGroupSeparator draws a divider between the containers on either side of
        /// it within a group.
        /// </summary>
        private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator1;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple6;
        private KryptonRibbonGroup _rgBordersAndFill;
        private KryptonRibbonGroup _rgStyles;
        /// <summary>
        /// A KryptonRibbonGroupGallery presents a scrollable grid of images taken from an
        /// ImageList, letting the user pick one entry.
        /// </summary>
        private KryptonRibbonGroupGallery _rgGalleryStyle;
        private KryptonRibbonGroupTriple _styleSetGroupTriple;
        private KryptonRibbonGroupButton _rgBtnStyleEditor;
        private KryptonRibbonGroup _rgSelect;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple8;
        private KryptonRibbonGroupButton _rgBtnSelectOld;
        private KryptonRibbonGroupButton _rgBtnSelectAll;
        private KryptonRibbonGroupButton _rgBtnExpanSelection;
        private KryptonRibbonGroupButton _rgBtnRotate;
        /// <summary>
        /// Second ribbon tab. The fields up to _rtLayout carry page, text, illustration, container
        /// and obsolete element names.
        /// </summary>
        private KryptonRibbonTab _rtInsert;
        private KryptonRibbonGroup _rgPage;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple9;
        private KryptonRibbonGroupButton _rgBtnNewPage;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple10;
        private KryptonRibbonGroupButton _rgBtnPageHeader;
        private KryptonRibbonGroupButton _rgBtnPageOverlay;
        private KryptonRibbonGroupButton _rgBtnPageFooter;
        private KryptonRibbonGroup _rgText;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple11;
        private KryptonRibbonGroupButton _rgBtnTextBox;
        private KryptonRibbonGroupButton _rgBtnAdvancedText;
        private KryptonRibbonGroupButton _rgBtnRichText;
        private KryptonRibbonGroup _rgIllustration;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple12;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple13;
        private KryptonRibbonGroupButton _rgBtnShape;
        private KryptonRibbonGroupButton _rgBtnZipCode;
        private KryptonRibbonGroupButton _rgBtnBarCode;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple14;
        private KryptonRibbonGroupButton _rgBtnChart;
        private KryptonRibbonGroupButton _rgBtnWidget;
        private KryptonRibbonGroupButton _rgBtnWinFormControl;
        private KryptonRibbonGroup _rgContainer;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple15;
        private KryptonRibbonGroupButton _rgBtnDataBand;
        private KryptonRibbonGroupButton _rgBtnGroupBand;
        private KryptonRibbonGroupButton _rgBtnBandContainer;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple16;
        private KryptonRibbonGroupButton _rgBtnSideBySide;
        private KryptonRibbonGroupButton _rgBtnCrossBand;
        /// <summary>
        /// Separators in this stretch split the container buttons into visual sets inside one
        /// group.
        /// </summary>
        private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator2;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple17;
        private KryptonRibbonGroupButton _rgBtnSubReport;
        private KryptonRibbonGroupButton _rgBtnContent;
        private KryptonRibbonGroupButton _rgBtnPivotTable;
        private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator3;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple18;
        private KryptonRibbonGroupButton _rgBtnHeader;
        private KryptonRibbonGroupButton _rgBtnDetail;
        private KryptonRibbonGroupButton _rgBtnFooter;
        private KryptonRibbonGroup _rgObsolete;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple19;
        private KryptonRibbonGroupButton _rgBtnGroupHeader;
        private KryptonRibbonGroupButton _rgBtnGroupFooter;
        private KryptonRibbonGroupButton _rgBtnPicture;
        /// <summary>
        /// Layout tab. The fields up to _rtView carry page margin, size, orientation and
        /// arrangement names.
        /// </summary>
        private KryptonRibbonTab _rtLayout;
        private KryptonRibbonGroup _rgPageLayout;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple20;
        private KryptonRibbonGroupButton _rgBtnPageMargins;
        private KryptonRibbonGroupButton _rgBtnPageSize;
        private KryptonRibbonGroupButton _rgBtnPageOrientation;
        private KryptonRibbonGroup _rgArrangement;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple21;
        private KryptonRibbonGroupButton _rgBtnSizeToGrid;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple22;
        private KryptonRibbonGroupButton _rgBtnMoveForward;
        private KryptonRibbonGroupButton _rgBtnMoveBack;
        private KryptonRibbonGroupButton _rgBtnAlignObjects;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple23;
        private KryptonRibbonGroupButton _rgBtnSize;
        /// <summary>
        /// View tab. The fields that follow carry show and hide, zoom and pan, and window toggle
        /// names.
        /// </summary>
        private KryptonRibbonTab _rtView;
        private KryptonRibbonGroup _rgShowHide;
        private KryptonRibbonGroup _rgZoomAndPan;
        private KryptonRibbonGroup kryptonRibbonGroup3;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple26;
        private KryptonRibbonGroupButton _rgBtnZoomIn;
        private KryptonRibbonGroupButton _rgBtnZoomOut;
        private KryptonRibbonGroupButton _rgBtnPan;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple27;
        private KryptonRibbonGroupButton _rgBtnZoomRegion;
        private KryptonRibbonGroupButton _rgBtnZoomDynamic;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple28;
        private KryptonRibbonGroupButton _rgBtnZoomActual;
        private KryptonRibbonGroupLines kryptonRibbonGroupLines7;
        private KryptonRibbonGroupButton _rgBtnFitToPageWidth;
        private KryptonRibbonGroupButton _rgBtnFitToWholePage;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple29;
        private KryptonRibbonGroupButton _rgBtnWindowProperties;
        private KryptonRibbonGroupButton _rgBtnWindowDocumentTree;
        private KryptonRibbonGroupButton _rgBtnWindowDataSource;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple30;
        private KryptonRibbonGroupButton _rgBtnWindowErrorList;
        private KryptonRibbonGroupButton _rgBtnZoom;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple31;
        /// <summary>
        /// ButtonSpecAny is a general Krypton button specification added to a control's button
        /// area, such as a form caption.
        /// </summary>
        private ButtonSpecAny _btnHelp;
        /// <summary>
        /// Application menu entries. A separator field is declared between the file commands and
        /// the language selection item.
        /// </summary>
        private KryptonContextMenuItem _contextMenuMainNew;
        private KryptonContextMenuItem _contextMenuMainOpen;
        private KryptonContextMenuItem _contextMenuMainSave;
        private KryptonContextMenuItem _contextMenuMainSaveAs;
        private KryptonContextMenuSeparator kryptonContextMenuSeparator1;
        private KryptonContextMenuItem _contextMenuMainSelectLanguage;
        private KryptonContextMenuP _contextMenuRotate;
        /// <summary>
        /// Krypton context menus nest three levels: a KryptonContextMenu holds collections such as
        /// KryptonContextMenuItems, which hold KryptonContextMenuItem entries. Here the collection
        /// precedes four items named after the angles 0, 90, 180 and 270.
        /// </summary>
        private KryptonContextMenuItems kryptonContextMenuItems1;
        private KryptonContextMenuItem _contextMenuItem0;
        private KryptonContextMenuItem _contextMenuItem90;
        private KryptonContextMenuItem _contextMenuItem180;
        private KryptonContextMenuItem _contextMenuItem270;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple32;
        /// <summary>
        /// An ImageList keeps images of one shared size, addressed by index or key, for controls
        /// that show icons.
        /// </summary>
        private ImageList _imageListStyles;
        /// <summary>
        /// Unlike the Krypton menus around it, a Windows Forms ContextMenuStrip is itself a Control
        /// and opens through its Show method.
        /// </summary>
        private ContextMenuStrip _contextMenuStripTextFill;
        private ContextMenuStrip _contextMenuStripFill;
        /// <summary>
        /// The forward and back menus each follow the menu, items collection and item nesting. Each
        /// holds a one-step move item and a move-to-end item.
        /// </summary>
        private KryptonContextMenu _moveForwardContextMenu;
        private KryptonContextMenu _moveBackContextMenu;
        private KryptonContextMenuItems kryptonContextMenuItems2;
        private KryptonContextMenuItem _moveForwardContextMenuItem;
        private KryptonContextMenuItem _bringToFrontContextMenuItem;
        private KryptonContextMenuItems kryptonContextMenuItems3;
        private KryptonContextMenuItem _moveBackContextMenuItem;
        private KryptonContextMenuItem _sendToBackContextMenuItem;
        /// <summary>
        /// KryptonDockingManager keeps the tree of docking elements, such as the workspace and auto
        /// hidden group held in the first region.
        /// </summary>
        private KryptonDockingManager _dockingManager;
        private KryptonRibbonGroupButton kryptonRibbonGroupButton3;
        /// <summary>
        /// Control that shows docked KryptonPage instances as tabbed cells. The matching docking
        /// element is a separate object of type KryptonDockingWorkspace.
        /// </summary>
        private KryptonDockableWorkspace _dockableWorkspace;
        private RibbonBindingPanel _ribbonBindingPanel;
        /// <summary>
        /// KryptonSplitContainer divides its area into two panels with a movable splitter between
        /// them.
        /// </summary>
        private KryptonSplitContainer _splitContainerMain;
        private KryptonContextMenuItem kryptonContextMenuItem2;
        /// <summary>
        /// Status strip items: two drop-down buttons and one text label.
        /// </summary>
        private ToolStripDropDownButton pageNumberStatusToolStripDropDownButton;
        private ToolStripDropDownButton unitStatusToolStripDropDownButton;
        private ToolStripStatusLabel textToolStripStatusLabel;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple33;
        /// <summary>
        /// KryptonRibbonGroupCheckBox exposes a Checked state and raises an event when it changes,
        /// giving these view options an on or off value.
        /// </summary>
        private KryptonRibbonGroupCheckBox _showGridRibbonGroupCheckBox;
        private KryptonRibbonGroupCheckBox _snapToGridRibbonGroupCheckBox;
        private KryptonRibbonGroupCheckBox _showRulersRibbonGroupCheckBox;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple34;
        private KryptonRibbonGroupCheckBox _showObjectBoundsRibbonGroupCheckBox;
        private KryptonRibbonGroupCheckBox _autoLayoutBandsRibbonGroupCheckBox;
        private LocalizationProvider lp;
        /// <summary>
        /// ButtonSpecAppMenu buttons appear at the bottom of the ribbon's application menu, next to
        /// its items.
        /// </summary>
        private ButtonSpecAppMenu _exitButtonSpecAppMenu;
        private ButtonSpecAppMenu _settingsButtonSpecAppMenu;
        /// <summary>
        /// Orientation menu with two items, portrait and landscape, in one items collection.
        /// </summary>
        private KryptonContextMenu _pageOrientationContextMenu;
        private KryptonContextMenuItems kryptonContextMenuItems4;
        private KryptonContextMenuItem _orientationPortraitContextMenuItem;
        private KryptonContextMenuItem _orientationLandscapeContextMenuItem;
        /// <summary>
        /// Page size menu. Only one item field is declared for its collection.
        /// </summary>
        private KryptonContextMenu _pageSizeContextMenu;
        private KryptonContextMenuItems _pageSizeContextMenuItems;
        private KryptonContextMenuItem kryptonContextMenuItem1;
        /// <summary>
        /// Resize menu offering same width, same height and same size items.
        /// </summary>
        private KryptonContextMenu _controlsResizeContextMenu;
        private KryptonContextMenuItems kryptonContextMenuItems5;
        private KryptonContextMenuItem _controlsSameWidthContextMenuItem;
        private KryptonContextMenuItem _controlsSameHeightContextMenuItem;
        private KryptonContextMenuItem _controlsSameSizeContextMenuItem;
        private ReportDesigner.UnlicensedReportDesigner _reportDesigner;
        private KryptonContextMenu _bordersContextMenu;
        private KryptonRibbonGroupButton _rgBtnSelect;
        /// <summary>
        /// Script group on the Layout area of fields, with browser and check buttons in one triple.
        /// </summary>
        private KryptonRibbonGroup _rgScript;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple24;
        private KryptonRibbonGroupButton _bScriptBrowser;
        private KryptonRibbonGroupButton _bCheckScript;
        /// <summary>
        /// Shape menu built from image select elements, headings, separators and item collections.
        /// A KryptonContextMenuImageSelect shows a grid of images drawn from an ImageList.
        /// </summary>
        private KryptonContextMenu _shapeContexMenu;
        private KryptonContextMenuImageSelect kryptonContextMenuImageSelect1;
        private KryptonContextMenuItem kryptonContextMenuItem3;
        private KryptonContextMenuColorColumns kryptonContextMenuColorColumns1;
        private KryptonContextMenuImageSelect kryptonContextMenuImageSelect2;
        private KryptonContextMenuItems kryptonContextMenuItems7;
        private KryptonContextMenuItems kryptonContextMenuItems8;
        private KryptonContextMenuItems kryptonContextMenuItems9;
        private KryptonContextMenuImageSelect kryptonContextMenuImageSelect3;
        private KryptonContextMenuImageSelect kryptonContextMenuImageSelect4;
        private KryptonContextMenuItems kryptonContextMenuItems6;
        private KryptonContextMenuHeading kryptonContextMenuHeading2;
        private KryptonContextMenuSeparator kryptonContextMenuSeparator2;
        private KryptonContextMenuHeading kryptonContextMenuHeading1;
        private KryptonContextMenuImageSelect kryptonContextMenuImageSelect5;
        private KryptonContextMenuItems kryptonContextMenuItems10;
        private KryptonContextMenuSeparator kryptonContextMenuSeparator3;
        private KryptonContextMenuHeading kryptonContextMenuHeading3;
        private KryptonContextMenuImageSelect kryptonContextMenuImageSelect6;
        /// <summary>
        /// Three image lists whose names match the shape kinds: geometric, line and other.
        /// </summary>
        private ImageList _giometrShapeImageList;
        private ImageList _lineShapeImageList;
        private ImageList _otherShapeImageList;
        private KryptonContextMenuItems kryptonContextMenuItems11;
        /// <summary>
        /// Another ribbon check box, giving an on or off option for control images.
        /// </summary>
        private KryptonRibbonGroupCheckBox _showControlImagesCheckBox;
        /// <summary>
        /// Document tab. It holds script settings, document settings and rendering groups.
        /// </summary>
        private KryptonRibbonTab _rtDocument;
        private KryptonRibbonGroup _rgScriptSettings;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple25;
        /// <summary>
        /// Script language button. The context menu and the three items declared below carry C#,
        /// Visual Basic and custom script names.
        /// </summary>
        private KryptonRibbonGroupButton _scriptLanguage;
        private KryptonRibbonGroupButton _documentImports;
        private KryptonContextMenu _scriptLanguageContextMenu;
        private KryptonRibbonGroup _rgDocumentSettings;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple35;
        private KryptonRibbonGroupButton _documentParameters;
        private KryptonRibbonGroupButton _documentDataSources;
        private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator5;
        private KryptonRibbonGroup _rgDocumentRendering;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple37;
        /// <summary>
        /// Single and double pass rendering buttons, placed together in one triple.
        /// </summary>
        private KryptonRibbonGroupButton _documentSinglePass;
        private KryptonRibbonGroupButton _documentDoublePass;
        private KryptonRibbonGroupLines kryptonRibbonGroupLines2;
        /// <summary>
        /// A label and a combo box sit in one lines container, so they lay out in a row.
        /// </summary>
        private KryptonRibbonGroupLabel _documentMasterReportLabel;
        private KryptonRibbonGroupComboBox _documentMasterReport;
        private KryptonContextMenuItems kryptonContextMenuItems12;
        private KryptonContextMenuItem _csScriptMenuItem;
        private KryptonContextMenuItem _visualBasicMenuItem;
        private KryptonContextMenuItem _customScriptMenuItem;
        /// <summary>
        /// KryptonRibbonGroupComboBox hosts a standard combo box in the ribbon, paired here with
        /// _styleSetLabel as a label-and-list control.
        /// </summary>
        private KryptonRibbonGroupComboBox _styleSetSwitcherComboBox;
        private KryptonRibbonGroupLabel _styleSetLabel;
        /// <summary>
        /// Last ribbon button field, named for fitting an element to its container bounds.
        /// </summary>
        private KryptonRibbonGroupButton _fitToContainerBoundsButton;
        #endregion
    }
}
