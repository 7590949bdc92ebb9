using System;
using System.Collections.Generic;
using System.CodeDom;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Imaging;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Settings;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.View;
using GarteTo.Reporting.Engine;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Designer.Actions;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Licensing;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Designer.ContextMenuModel;
using GarteTo.Reporting.Designer.ControlCustomization;
using GarteTo.Reporting.Designer.FactoryClasses;
using GarteTo.Reporting.Designer.HotKeys;
using GarteTo.Reporting.Designer.Interaction;
using GarteTo.Reporting.Designer.Listeners;
using GarteTo.Reporting.Designer.PropertyAssignment;
using GarteTo.Reporting.Designer.PropertyAssignment.Handlers;
using GarteTo.Reporting.Designer.RibbonUI;
using GarteTo.Reporting.Designer.RibbonUI.CommonProperties;
using GarteTo.Reporting.Designer.RibbonUI.Menu;
using GarteTo.Reporting.Designer.RibbonUI.TabToolbar;
using GarteTo.Reporting.Designer.Support;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Designer.Services;
using GarteTo.Reporting.Licensing;
using GarteTo.Reporting.Rendering;
using GarteTo.Reporting.Data.ReportData;
using GarteTo.Reporting.Windows.Drawing;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Represents the designer with ability to edit reports.
	/// </summary>
	[ToolboxBitmap(typeof(ReportDesigner))]
	[LicenseOptionAttribute("RSS.RunTimeDesigner")]
	[LicenseProvider(typeof(ReportLicenseProvider))]
	public partial class ReportDesigner 
		: UserControl
		, IReportDesignerService, IServiceProvider
		, IMeasureUnitService
		, ILocalize
		, IUniqueNameService
	{
		#region Common

		/// <summary>
		/// Gets the product copyright information.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Editor(typeof(Components.Design.AboutEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string About
		{
			get
			{
				return AboutProduct.Copyright;
			}
		}

		private const string productName = "SharpShooter Reports";

		private IContainer components = null;

		#endregion

		#region GUI
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal DesignerPageTabBase DesignerPageTab
		{
			get { return designerPageTab; }
			set
			{
				// Layout is suspended while the old tab is removed and the new one is added and
				// configured, so the panel lays out once at ResumeLayout instead of after each
				// step.
				this.SuspendLayout();
				// Handlers are detached from the outgoing tab before it is dropped, so a tab that
				// outlives this control no longer raises page events into it.
				if (designerPageTab != null)
				{
					// Unsubscribing must happen before the field is overwritten; after the
					// assignment the old instance is no longer reachable here.
					designerPageTab.IndexChanged -= designerPageTab_IndexChanged;
					designerPageTab.OrderChanged -= designerPageTab_OrderChanged;
					this.panel3.Controls.Remove(designerPageTab);
				}
				// Assigning null is allowed: the old tab is detached and removed, and no new tab
				// is attached.
				this.designerPageTab = value;
				if (designerPageTab != null)
				{
					// Each assignment of a non-null tab subscribes once, and the branch above
					// unsubscribes the previous tab, so handlers do not pile up when the property
					// is set repeatedly.
					designerPageTab.IndexChanged += designerPageTab_IndexChanged;
					designerPageTab.OrderChanged += designerPageTab_OrderChanged;
					designerPageTab.ContextMenuStrip = this.pageTabContextMenuStrip;
					designerPageTab.Dock = DockStyle.Left;
					designerPageTab.Name = "designerPageTab";
					designerPageTab.TabIndex = 3;
					// Every newly attached tab starts with the single tab "page1", whatever tabs
					// it held before.
					designerPageTab.Tabs = new string[] { "page1" };
					// The tab is docked left inside panel3 and added last, after its properties
					// are set, so it joins the panel already configured.
					this.panel3.Controls.Add(designerPageTab);
				}
				this.ResumeLayout();
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal Brush BackgroundBrush
		{
			get { return _backgroundBrush; }
			set { _backgroundBrush = value; }
		}

		private Panel panel2;
		private PaintBox paintBox;
		private VScrollBar vScrollBar;
		private Panel panel3;
		private HScrollBar hScrollBar;
		private Panel panel4;
		private LocalizationProvider lp;
		private Brush _backgroundBrush;
		private ContextMenuStrip zoomContextMenuStrip;
		private ToolTip toolTip;
		private DesignerPageTabBase designerPageTab;
		private MenuItem panPopUpMenuItem;
		private Splitter pageTabSplitter;
		private VRuler vRuler;
		private HRuler hRuler;
		private HelpProvider helpProvider;
		private SaveFileDialog saveFileDialog;
		private ContextMenuStrip metricUnitContextMenuStrip;
		private ContextMenuStrip mouseModeContextMenuStrip;
		private ToolStripMenuItem cutObjectToolStripMenuItem;
		private ToolStripMenuItem copyObjectToolStripMenuItem;
		private ToolStripMenuItem pasteObjectToolStripMenuItem;
		private ToolStripMenuItem deleteObjectToolStripMenuItem;
		private ToolStripMenuItem selectToolStripMenuItem;
		private ToolStripMenuItem panToolStripMenuItem;
		private ToolStripMenuItem zoomInToolStripMenuItem;
		private ToolStripMenuItem zoomOutToolStripMenuItem;
		private ToolStripMenuItem dynamicZoomToolStripMenuItem;
		private ToolStripMenuItem windowZoomToolStripMenuItem;
		private ContextMenuStrip pageTabContextMenuStrip;
		private ToolStripMenuItem copyCurrentPageToolStripMenuItem;
		private ToolStripMenuItem deletePageToolStripMenuItem;
		private ToolStripMenuItem addPageToolStripMenuItem;
		#endregion GUI

		#region Services
		private OpenFileDialog openFileDialog;
		internal HotKeys.HotKeyManager hotKeyManager;
		private ArrangeService arrangeService;
		private PropertyAssignerService assignerService;
		private DialogService dialogService;
		private Panel panel1;
		private Button showHideRulerButton;
		private ResetService resetService;
		private FontSizeChangeService fontSizeChangeService;
		private FontService fontStyleService;
		private TextAlignService textAlignService;
		private InsertElementsService insertElementsService;
		private Dictionary<string, ReportAction> actionByItem;
		private ActionSwitcherSelectionListener listener;
		private ContextMenuManager contextMenuManager;
		#endregion Services

		private Timer timer;
		private bool shouldReturnToSelectMode;
		private bool controlIsPressed;
		private bool _increaseSectionsHeightDuringLayout;
		private System.CodeDom.Compiler.CompilerResults compilerResults;
		private bool _fitToContainerBounds;
		private bool _showDesignTimeWarnings;
		private bool autoLayoutBands;

		private Document document;
		private ViewController viewController;

		private Windows.Forms.Action aboutAction;
		private Windows.Forms.Action copyPageAction;
		private Windows.Forms.Action selectModeAction;
		private Windows.Forms.Action panModeAction;
		private Windows.Forms.Action zoomInModeAction;
		private Windows.Forms.Action zoomOutModeAction;
		private Windows.Forms.Action windowZoomModeAction;
		private Windows.Forms.Action dynamicZoomModeAction;
		private Windows.Forms.Action showRulersAction;
		private Windows.Forms.Action fitToContainerBoundsAction;
		private Windows.Forms.Action showAlignFormAction;
		private RulerMouseVisualizator rulerMouseVisualizator;
		private IAlignForm alignForm;
		private Windows.Forms.Action selectLanguage;
		private Windows.Forms.Action showObjectBoundsAction;
		private Windows.Forms.Action _showControlImages;
		private Data.IDataSourceManager dataSourceManager;
		private Rendering.IResolveSubReport subReportsResolver;
		private Components.IResolveDataSource dataSourceResolver;
		private Windows.Forms.Action pageWidthAction;
		private Windows.Forms.Action wholePageAction;
		private Windows.Forms.Action actualSizeAction;
		private Windows.Forms.Action previewAction;
		private Windows.Forms.Action testScriptAction;
		private Windows.Forms.Action customZoomAction;
		private Windows.Forms.Action documentPropertiesAction;
		private Windows.Forms.Action pagePropertiesAction;
		private Windows.Forms.Action newDocumentAction;
		private Windows.Forms.Action openAction;
		private Windows.Forms.Action saveAction;
		private Windows.Forms.Action saveAsAction;
		private Windows.Forms.Action undoAction;
		private Windows.Forms.Action redoAction;
		private Windows.Forms.Action addPageAction;
		private Windows.Forms.Action deletePageAction;
		private Windows.Forms.Action deleteObjectsAction;
		private Windows.Forms.Action cutObjectsAction;
		private Windows.Forms.Action copyObjectsAction;
		private Windows.Forms.Action pasteObjectsAction;
		private Windows.Forms.Action sendToBackAction;
		private Windows.Forms.Action bringToFrontAction;
		private Windows.Forms.Action moveBackAction;
		private Windows.Forms.Action moveForwardAction;
		private Windows.Forms.Action showGridAction;
		private Windows.Forms.Action snapToGridAction;
		private Windows.Forms.Action layoutBandsAction;
		private Windows.Forms.Action dataSourcesAction;
		private GarteTo.Framework.Model.CommandsModel.CompositeCommand propsUpdate;
		private bool newFile;
		private bool saveRequired;
		internal Components.IEditableTemplateSource reportSlot;
		private GarteTo.Framework.Model.CommandsModel.CompositeCommand compositeCommnad;
		private int inCommand;

		private bool _invalidateSuspended;
		private int cnt;
		private ReportControl dragReportControl;
		private bool isPreview;

		private DesignerMouseEventHandler mouseDownHandler;
		private DesignerMouseEventHandler mouseUpHandler;
		private ElementAddingEventHandler elementAddingHandler;
		private ElementAddedEventHandler elementAddedHandler;
		private AttachedDocumentChangedEventHandler attachedDocumentChangedHandler;
		private static EventHandler<RequestCodeSnippetsEventArgs> requestCodeSnippetsHandler;

		private bool _showDeveloperHelp;

		/// <summary>
		/// Returns null instead of throwing when no common property is registered under the name.
		/// </summary>
		internal RibbonUI.CommonProperties.CommonProperty GetCommonProperty(string name)
		{
			CommonProperty p;
			if (commonProperties.TryGetValue(name, out p))
				return p;
			return null;
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only on an explicit Dispose; when called from a finalizer the
			// other objects may already be finalized, so only the base cleanup runs.
			if (disposing)
			{
				// Entries in actions that do not implement IDisposable are skipped.
				foreach (object action in actions)
				{
					if (action is IDisposable) ((IDisposable)action).Dispose();
				}

				// Null values in actionByItem are skipped; every non-null ReportAction is cast to
				// IDisposable, so the cast throws if a ReportAction does not implement it.
				foreach (KeyValuePair<string, Actions.ReportAction> keyValuePair in actionByItem)
				{
					if (keyValuePair.Value != null) ((IDisposable)keyValuePair.Value).Dispose();
				}

				// The language event is static, so without this line it would keep a reference to
				// this control after disposal and call back into it on later language changes.
				Framework.Localization.Language.CurrentLangugeChanged -= Language_CurrentLangugeChanged;

				// components may be null when no designer-created components were registered.
				if (components != null) components.Dispose();
				// This menu strip is disposed separately because it is not released through
				// components.
				if (mouseModeContextMenuStrip != null) mouseModeContextMenuStrip.Dispose();
			}
			// The base call comes last and runs for both disposing and finalizer paths, so
			// UserControl always releases its own handle and resources.
			base.Dispose(disposing);
		}
	}
}
