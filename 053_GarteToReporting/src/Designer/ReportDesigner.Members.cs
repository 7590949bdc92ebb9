using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Designer.Actions;
using GarteTo.Reporting.Designer.ContextMenuModel;
using GarteTo.Reporting.Designer.Listeners;
using GarteTo.Reporting.Designer.RibbonUI.CommonProperties;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Rendering;
using GarteTo.Reporting.View;
using GarteTo.Reporting.Windows.Forms;
using Action = GarteTo.Reporting.Windows.Forms.Action;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// The designer's state: its document and the page shown, the selection, the mouse mode, the
	/// undo history, the view and the tools, and how it is created and licensed.
	/// </summary>
	public partial class ReportDesigner
	{
		#region Fields

		private ActionCollection actions = new ActionCollection();
		private SelectionGroup selection = new SelectionGroup();
		private CommandStack commands = new CommandStack();
		private DesignerMouseMode mouseMode;
		private DesignerMouseMode prevMouseMode;
		private List<IDesignerTool> tools = new List<IDesignerTool>();
		private DesignerToolArgs toolsArgs = new DesignerToolArgs();
		private int lastPos;
		private bool _doInvalidate = true;
		private string docFileName = string.Empty;
		private Hashtable nameList = new Hashtable();
		private ArrayList badNames = new ArrayList();
		/// <summary>
		/// The settings that the ribbon's border and fill buttons share: the border line and side
		/// last chosen, the fill colour and the text colour.
		/// </summary>
		private Dictionary<string, CommonProperty> commonProperties = new Dictionary<string, CommonProperty>
		{
			{ "Border", new CommonBorder() },
			{ "Fill", new CommonFill(Color.Yellow) },
			{ "TextFill", new CommonFill(Color.Red) }
		};
		private bool showRulers = true;
		private License designerLicense;
		private bool licenseChecked;

		/// <summary>
		/// The zoom percents offered in the zoom menu, each with its action "Zoom" + percent.
		/// </summary>
		private static readonly int[] standardZooms = new int[] { 25, 50, 75, 100, 125, 150, 200, 300, 500 };

		/// <summary>
		/// The units offered in the unit menu, each with its action "Unit" + name.
		/// </summary>
		private static readonly Unit[] standardUnits = Unit.GetStandardUnits();

		/// <summary>
		/// The bands that keep their height when bands are laid out, unless they may grow.
		/// </summary>
		private static readonly Type[] _sectionTypes = new Type[] { typeof(Detail), typeof(Header), typeof(Footer),
			typeof(GroupHeader), typeof(GroupFooter), typeof(PageHeader), typeof(PageFooter) };

		#endregion

		#region Construction and licence

		/// <summary>
		/// Initializes a designer; its licence is checked.
		/// </summary>
		public ReportDesigner()
			: this(typeof(ReportDesigner))
		{
			ValidateLicense();
		}

		/// <summary>
		/// Initializes a designer without checking its licence; the form that holds it checks it
		/// (<see cref="UnlicensedReportDesigner.DoValidateLicense"/>). The type only keeps the
		/// signature apart from the public constructor.
		/// </summary>
		private ReportDesigner(Type type)
		{
			actionByItem = new Dictionary<string, ReportAction>();
			InitializeComponent();
			hRuler.Designer = this;
			vRuler.Designer = this;
			rulerMouseVisualizator = new RulerMouseVisualizator(this);
			InitServices();
			InitActions();
			BindMenuItems();
			listener = new ActionSwitcherSelectionListener(this, actionByItem);
			contextMenuManager = new ContextMenuManager(this);
			InitHotKeys();
			InitDesigner();
			MouseMode = DesignerMouseMode.Select;
			ViewController = NewViewController();
			paintBox.ContextMenuStrip = mouseModeContextMenuStrip;
			Language.CurrentLangugeChanged += new EventHandler(Language_CurrentLangugeChanged);
		}

		/// <summary>
		/// Checks the licence of the designer, once for all designers of the process. Without a
		/// licence the designer runs as the unlicensed version: the design area and the preview
		/// it opens are marked so.
		/// </summary>
		private void ValidateLicense()
		{
			lock (syncLicense)
			{
				if (license == null)
				{
					LicenseManager.IsValid(typeof(ReportDesigner), this, out designerLicense);
					license = designerLicense as GarteToLicense;
				}
				designerLicense = license;
				licenseChecked = true;
			}
			paintBox.Mark = IsUnlicensed ?
				Language.CurrentLanguage.GetString("Reporting.View.ReportViewer", "Unlicensed", "Unlicensed version") : null;
		}

		/// <summary>
		/// Gets whether the licence was checked and none was found.
		/// </summary>
		internal bool IsUnlicensed
		{
			get { return licenseChecked && designerLicense == null; }
		}

		#endregion

		#region Document

		/// <summary>
		/// Gets or sets the document being designed; setting it starts a new undo history and
		/// shows its first page.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Document Document
		{
			get { return document; }
			set
			{
				document = value;
				ResetView();
				OnAttachedDocumentChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the number of the page shown, from 0.
		/// </summary>
		[DefaultValue(0)]
		public int PageNumber
		{
			get { return ViewController != null ? ViewController.PageNumber : 0; }
			set
			{
				if (ViewController == null || ViewController.PageNumber == value)
					return;
				ViewController.PageNumber = value;
				// A selection left on another page gives way to the page now shown.
				if (Selection.Main != null && Selection.Main.Page != CurrentPage)
					Selection.SelectedObject = CurrentPage;
				toolsArgs.SelectionChange = true;
				UpdateView();
			}
		}

		/// <summary>
		/// Gets the page shown.
		/// </summary>
		[Browsable(false)]
		public Page CurrentPage
		{
			get
			{
				if (document == null || document.Pages == null || document.Pages.Count == 0)
					return null;
				return document.Pages[Math.Min(Math.Max(PageNumber, 0), document.Pages.Count - 1)];
			}
		}

		/// <summary>
		/// Gets the control the designer works on: the main selected control.
		/// </summary>
		[Browsable(false)]
		public ReportControl ReportControl
		{
			get { return Selection.Main; }
		}

		/// <summary>
		/// Gets whether the document changed since it was opened or saved.
		/// </summary>
		[Browsable(false)]
		public bool IsModified
		{
			get { return document != null && (commands.IsModified || saveRequired); }
		}

		/// <summary>
		/// Gets the unit the document is measured in.
		/// </summary>
		[Browsable(false)]
		public Unit MeasureUnit
		{
			get { return document != null ? document.MetricUnit : Unit.Centimeter; }
		}

		/// <summary>
		/// Gets the grid step of the document, in internal units.
		/// </summary>
		internal double GridStep
		{
			get { return document != null ? document.GridStep : 0; }
		}

		/// <summary>
		/// Gets whether controls snap to the grid.
		/// </summary>
		internal bool GridEnabled
		{
			get { return document != null && document.SnapToGrid && document.GridStep > 0; }
		}

		/// <summary>
		/// Gets the controls of the document by name (built by <see cref="MakeNameList"/>).
		/// </summary>
		[Browsable(false)]
		public Hashtable NameList
		{
			get
			{
				MakeNameList();
				return (Hashtable)nameList.Clone();
			}
		}

		/// <summary>
		/// Gets the results of the last script compilation that failed, for the error list.
		/// </summary>
		[Browsable(false)]
		public System.CodeDom.Compiler.CompilerResults CompilerResults
		{
			get { return compilerResults; }
		}

		/// <summary>
		/// Gets or sets the data sources the report is designed on.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IDataSourceManager DataSourceManager
		{
			get { return dataSourceManager; }
			set
			{
				dataSourceManager = value;
				toolsArgs.DocumentChanged = true;
				UpdateView();
			}
		}

		/// <summary>
		/// Gets or sets what finds the templates of the sub-reports.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IResolveSubReport SubReportsResolver
		{
			get { return subReportsResolver; }
			set { subReportsResolver = value; }
		}

		/// <summary>
		/// Gets or sets what finds the data sources the preview asks for.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IResolveDataSource DataSourceResolver
		{
			get { return dataSourceResolver; }
			set { dataSourceResolver = value; }
		}

		/// <summary>
		/// Checks that the master report of the document can be found.
		/// </summary>
		internal void ResolveMasterReport()
		{
			if (document == null || string.IsNullOrEmpty(document.MasterReport) || SubReportsResolver == null)
				return;
			if (SubReportsResolver.GetSubReportTemplate(document.MasterReport) == null)
			{
				string msg = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "MasterReportNotFound",
					"Master report \"{0}\" is not found.", document.MasterReport);
				FrameworkFormFactory.Factory.ShowMessage(msg, productName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Gets or sets whether bands are laid out one under another after each change.
		/// </summary>
		[DefaultValue(false)]
		public bool AutoLayoutBands
		{
			get { return autoLayoutBands; }
			set
			{
				autoLayoutBands = value;
				UpdateView();
			}
		}

		/// <summary>
		/// Gets or sets whether laying out bands may make the sections higher.
		/// </summary>
		[DefaultValue(false)]
		public bool IcreaseSectionsHeightDuringLayout
		{
			get { return _increaseSectionsHeightDuringLayout; }
			set { _increaseSectionsHeightDuringLayout = value; }
		}

		/// <summary>
		/// Gets or sets whether the page is zoomed to fit the design area.
		/// </summary>
		[DefaultValue(false)]
		public bool FitToContainerBounds
		{
			get { return _fitToContainerBounds; }
			set
			{
				_fitToContainerBounds = value;
				if (ViewController != null)
					ViewController.Zoom = value ? new Zoom(ZoomMode.WholePage) : new Zoom(ViewController.Zoom.Scale);
			}
		}

		/// <summary>
		/// Gets or sets whether the designer shows warnings of the controls while designing.
		/// </summary>
		[DefaultValue(false)]
		public bool ShowDesignTimeWarnings
		{
			get { return _showDesignTimeWarnings; }
			set
			{
				_showDesignTimeWarnings = value;
				UpdateView();
			}
		}

		#endregion

		#region Selection, mouse mode, view

		/// <summary>
		/// Gets the selected controls.
		/// </summary>
		[Browsable(false)]
		public SelectionGroup Selection
		{
			get { return selection; }
		}

		/// <summary>
		/// Gets or sets what the mouse does in the design area.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DesignerMouseMode MouseMode
		{
			get { return mouseMode; }
			set
			{
				mouseMode = value;
				if (mouseMode != null)
					mouseMode.Designer = this;
				if (paintBox != null && mouseMode != null)
					RefreshCursor();
				toolsArgs.UpdateActions = true;
				if (document != null)
					InvalidateView();
			}
		}

		/// <summary>
		/// Gets or sets the mouse mode the designer goes back to when an insertion ends.
		/// </summary>
		internal DesignerMouseMode PrevMouseMode
		{
			get { return prevMouseMode ?? DesignerMouseMode.Select; }
			set { prevMouseMode = value; }
		}

		/// <summary>
		/// Gets the view that paints the document and maps the screen to the page.
		/// </summary>
		internal ViewController ViewController
		{
			get { return viewController; }
			set
			{
				if (viewController != null)
				{
					viewController.NeedInvalidate -= new EventHandler(InvalidatePaintBox);
					value.Zoom = viewController.Zoom;
				}
				viewController = value;
				viewController.NeedInvalidate += new EventHandler(InvalidatePaintBox);
			}
		}

		/// <summary>
		/// Gets or sets the zoom of the view.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Zoom Zoom
		{
			get { return ViewController.Zoom; }
			set { ViewController.Zoom = value; }
		}

		/// <summary>
		/// Gets or sets whether the rulers are shown.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowRulers
		{
			get { return showRulers; }
			set
			{
				showRulers = value;
				hRuler.Visible = value;
				vRuler.Visible = value;
				if (viewController != null)
					UpdateView();
			}
		}

		/// <summary>
		/// Gets what paints and drags the margin markers of the rulers.
		/// </summary>
		internal RulerMouseVisualizator RulerMouseVisualizator
		{
			get { return rulerMouseVisualizator; }
		}

		/// <summary>
		/// Gets the tools (tool windows, forms) told of every change.
		/// </summary>
		[Browsable(false)]
		public List<IDesignerTool> Tools
		{
			get { return tools; }
		}

		/// <summary>
		/// Gets the commands of the designer by name.
		/// </summary>
		[Browsable(false)]
		public ActionCollection Actions
		{
			get { return actions; }
		}

		/// <summary>
		/// Shows the context menu of the selection at the screen point.
		/// </summary>
		internal void ShowContextMenu(Point screenPoint)
		{
			if (paintBox.ContextMenuStrip != null)
				paintBox.ContextMenuStrip.Show(screenPoint);
		}

		/// <summary>
		/// Gets the clipboard items of the context menu.
		/// </summary>
		internal ToolStripItem[] EditMenuItems
		{
			get { return new ToolStripItem[] { cutObjectToolStripMenuItem, copyObjectToolStripMenuItem, pasteObjectToolStripMenuItem, deleteObjectToolStripMenuItem }; }
		}

		/// <summary>
		/// Gets the mouse mode items of the context menu.
		/// </summary>
		internal ToolStripItem[] MouseModeMenuItems
		{
			get { return new ToolStripItem[] { selectToolStripMenuItem, panToolStripMenuItem, zoomInToolStripMenuItem, zoomOutToolStripMenuItem, dynamicZoomToolStripMenuItem, windowZoomToolStripMenuItem }; }
		}

		/// <summary>
		/// Binds the items of the design area's and the page tabs' menus to their commands.
		/// </summary>
		private void BindMenuItems()
		{
			cutObjectsAction.BindControl(cutObjectToolStripMenuItem);
			copyObjectsAction.BindControl(copyObjectToolStripMenuItem);
			pasteObjectsAction.BindControl(pasteObjectToolStripMenuItem);
			deleteObjectsAction.BindControl(deleteObjectToolStripMenuItem);
			selectModeAction.BindControl(selectToolStripMenuItem);
			panModeAction.BindControl(panToolStripMenuItem);
			zoomInModeAction.BindControl(zoomInToolStripMenuItem);
			zoomOutModeAction.BindControl(zoomOutToolStripMenuItem);
			dynamicZoomModeAction.BindControl(dynamicZoomToolStripMenuItem);
			windowZoomModeAction.BindControl(windowZoomToolStripMenuItem);
			copyPageAction.BindControl(copyCurrentPageToolStripMenuItem);
			deletePageAction.BindControl(deletePageToolStripMenuItem);
			addPageAction.BindControl(addPageToolStripMenuItem);
		}

		private void mouseModeContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			contextMenuManager.FillMenu(mouseModeContextMenuStrip);
			e.Cancel = document == null;
		}

		#endregion

		#region Actions

		private Action AddAction(string name, string text, EventHandler execute)
		{
			return new Action(actions, name, text, text, false, execute);
		}

		private void AddReportAction(ReportAction action)
		{
			actionByItem[action.Name] = action;
		}

		/// <summary>
		/// Creates the commands of the designer; LocalizeActions gives them their texts.
		/// </summary>
		private void InitActions()
		{
			aboutAction = AddAction("About", "About", delegate { new Components.Design.AboutEditor().EditValue(null, null, null); });
			selectModeAction = AddAction("SelectMode", "&Select", SelectModeEvent);
			panModeAction = AddAction("PanMode", "&Pan", PanModeEvent);
			zoomInModeAction = AddAction("ZoomInMode", "Zoom &In", ZoomInModeEvent);
			zoomOutModeAction = AddAction("ZoomOutMode", "Zoom &Out", ZoomOutModeEvent);
			windowZoomModeAction = AddAction("WindowZoomMode", "Zoom to &Rectangle", WindowZoomModeEvent);
			dynamicZoomModeAction = AddAction("DynamicZoomMode", "&Dynamic Zoom", DynamicZoomModeEvent);
			documentPropertiesAction = AddAction("DocumentProperties", "D&ocument Properties", DocumentPropertiesEvent);
			pagePropertiesAction = AddAction("PageProperties", "&Page Properies", PagePropertiesEvent);
			openAction = AddAction("Open", "&Open", OpenEvent);
			saveAction = AddAction("Save", "&Save", SaveEvent);
			saveAsAction = AddAction("SaveAs", "S&ave As...", SaveAsEvent);
			undoAction = AddAction("Undo", "&Undo", UndoEvent);
			redoAction = AddAction("Redo", "&Redo", RedoEvent);
			newDocumentAction = AddAction("NewDocument", "&New", NewDocumentEvent);
			addPageAction = AddAction("AddPage", "&Add Page", AddPageEvent);
			deletePageAction = AddAction("DeletePage", "&Delete Page", DeletePageEvent);
			copyPageAction = AddAction("CopyPage", "Copy Page", CopyPageEvent);
			deleteObjectsAction = AddAction("DeleteObjects", "&Delete Objects", DeleteObjectsEvent);
			cutObjectsAction = AddAction("CutObjects", "Cu&t Objects", CutObjectsEvent);
			copyObjectsAction = AddAction("CopyObjects", "&Copy Objects", CopyObjectsEvent);
			pasteObjectsAction = AddAction("PasteObjects", "&Paste Objects", PasteObjectsEvent);
			sendToBackAction = AddAction("SendToBack", "Send to B&ack", SendToBackEvent);
			bringToFrontAction = AddAction("BringToFront", "Bring to F&ront", BringToFrontEvent);
			moveBackAction = AddAction("MoveBack", "Move &Back", MoveBackEvent);
			moveForwardAction = AddAction("MoveForward", "Move &Forward", MoveForwardEvent);
			showGridAction = AddAction("ShowGrid", "Show &Grid", ShowGridEvent);
			snapToGridAction = AddAction("SnapToGrid", "S&nap to Grid", SnapToGridEvent);
			layoutBandsAction = AddAction("LayoutBands", "&Layout Bands", LayoutBandsEvent);
			dataSourcesAction = AddAction("DataSources", "Data sources", DataSourcesEvent);
			previewAction = AddAction("Preview", "Pre&view Report", PreviewEvent);
			testScriptAction = AddAction("CheckScript", "&Check Script", CheckScriptEvent);
			showObjectBoundsAction = AddAction("ShowObjectBounds", "Show Object &Bounds", ShowObjectBoundsEvent);
			showAlignFormAction = AddAction("ShowAlignForm", "&Align", ShowAlignFormActionEvent);
			showRulersAction = AddAction("ShowRulers", "Show R&ulers", ShowRulersActionEvent);
			fitToContainerBoundsAction = AddAction("FitToContainerBounds", "Fit to Container", FitToContainerBoundsActionEvent);
			wholePageAction = AddAction("WholePage", "W&hole Page", WholePageEvent);
			pageWidthAction = AddAction("PageWidth", "Page &Width", PageWidthEvent);
			actualSizeAction = AddAction("ActualSize", "&Actual Size", ActualSizeEvent);
			customZoomAction = AddAction("CustomZoom", "&Custom Zoom", CustomZoomEvent);
			selectLanguage = AddAction("SelectLanguage", "Select &Language", SelectLanguageEvent);
			_showControlImages = AddAction("ShowControlImages", "Show Control Images", ShowControlImagesEvent);
			foreach (int zoom in standardZooms)
				AddAction("Zoom" + zoom, zoom + "%", ZoomEvent).Tag = zoom;
			foreach (Unit unit in standardUnits)
				AddAction("Unit" + unit.Name, unit.Name, UnitEvent).Tag = unit;
			TableWizardAction tableWizard = new TableWizardAction(this);
			actions.Add(tableWizard);

			// The commands on the selected controls; the selection listener keeps them enabled
			// for the controls they apply to.
			AddReportAction(new SelectAllAction(this));
			AddReportAction(new SelectBrothersSelectParentAction(this));
			AddReportAction(new ChangeDocumentPageAction(this, true));
			AddReportAction(new ChangeDocumentPageAction(this, false));
			AddReportAction(new InsertIntoNewPageAction(this, insertElementsService));
			AddReportAction(new ResetStyleToDefaultsAction(this, resetService));
			AddReportAction(new FontStyleChangeAction(this, fontStyleService, FontStyle.Bold));
			AddReportAction(new FontStyleChangeAction(this, fontStyleService, FontStyle.Italic));
			AddReportAction(new FontStyleChangeAction(this, fontStyleService, FontStyle.Underline));
			AddReportAction(new TextAlignAction(this, Services.TextAlignService.Direction.left, assignerService, textAlignService));
			AddReportAction(new TextAlignAction(this, Services.TextAlignService.Direction.center, assignerService, textAlignService));
			AddReportAction(new TextAlignAction(this, Services.TextAlignService.Direction.right, assignerService, textAlignService));
			foreach (Services.FontSizeChangeService.FontChangeType changeType in Enum.GetValues(typeof(Services.FontSizeChangeService.FontChangeType)))
				foreach (Services.FontSizeChangeService.Direction direction in Enum.GetValues(typeof(Services.FontSizeChangeService.Direction)))
					AddReportAction(new FontSizeChangeAction(this, fontSizeChangeService, assignerService, changeType, direction));
			AddReportAction(new SizeToGridAction(arrangeService, this));
			AddReportAction(new SameSizeAction(arrangeService, this, Services.ArrangeService.ResizeMode.SameWidth));
			AddReportAction(new SameSizeAction(arrangeService, this, Services.ArrangeService.ResizeMode.SameHeight));
			AddReportAction(new SameSizeAction(arrangeService, this, Services.ArrangeService.ResizeMode.SameSize));
			AddReportAction(new CleanAction(assignerService, this));
			AddReportAction(RotateAction("Clockwise", "Rotate clockwise", -90));
			AddReportAction(RotateAction("CounterClockwise", "Rotate counterclockwise", 90));

			// The commands that edit a property of the selection in a dialog.
			AddReportAction(new ShowDialogAction("FontDialog", "Font...", "Edit font", this, dialogService, assignerService,
				"Font", typeof(Font), "Font", typeof(FontDescriptor),
				delegate(object oldValue, object newValue) { return new FontDescriptor((Font)newValue); },
				delegate(object oldValue) { return oldValue != null ? ((FontDescriptor)oldValue).GetFont() : null; },
				delegate(object args) { return new FontDialog(); }));
			AddReportAction(new ShowDialogAction("BorderDialog", "Border...", "Edit border", this, dialogService, assignerService,
				"Border", typeof(Border), "Border", typeof(Border), SameValue, SameValue,
				delegate(object args) { return FrameworkFormFactory.Factory.CreateBorderForm(); }));
			AddReportAction(new ShowDialogAction("FillDialog", "Fill...", "Edit fill", this, dialogService, assignerService,
				"Fill", typeof(Fill), "Fill", typeof(Fill), SameValue, SameValue,
				delegate(object args) { return FrameworkFormFactory.Factory.CreateFillForm(); }));
			AddReportAction(new ShowDialogAction("MarginsDialog", "Margins...", "Edit margins", this, dialogService, assignerService,
				"Margins", typeof(Margins), "Margins", typeof(Margins), SameValue, SameValue,
				delegate(object args)
				{
					Framework.Drawing.Design.IMarginsEditorForm form = FrameworkFormFactory.Factory.CreateMarginsForm();
					form.Unit = MeasureUnit;
					return form;
				}));
			AddReportAction(new ShowDialogAction("TextFormatDialog", "Text format...", "Edit text format", this, dialogService, assignerService,
				"TextFormat", typeof(Framework.Text.TextFormat), "TextFormat", typeof(Framework.Text.TextFormat), SameValue, SameValue,
				delegate(object args) { return FrameworkFormFactory.Factory.CreateFormatEditorForm(); }));
			InitEditActions();
			AddReportAction(new ReportControlEditAction(this));
			AddReportAction(new ShowScriptBrowserAction(this));
		}

		/// <summary>
		/// Creates the commands that edit the content of a control in a dialog, which the Edit
		/// command (<see cref="ReportControlEditAction"/>) runs for the selected control.
		/// </summary>
		private void InitEditActions()
		{
			AddReportAction(new ShowDialogAction("EditPicture", "Edit", "Load the image from a file", this, dialogService, assignerService,
				"FileName", typeof(string), "Image", typeof(Image),
				delegate(object oldValue, object newValue) { return LoadImage((string)newValue); },
				delegate(object oldValue) { return null; },
				delegate(object args)
				{
					OpenFileDialog dialog = new OpenFileDialog();
					dialog.Filter = "Images (*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff)|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|All files (*.*)|*.*";
					return dialog;
				}));
			AddReportAction(new ShowDialogAction("EditChart", "Edit", "Edit chart", this, dialogService, assignerService,
				"Instrument", typeof(Instrumentation.Model.Instrument), "Chart", typeof(Charts.Chart),
				SameValue, delegate(object oldValue) { return oldValue != null ? Framework.Serialization.XSerializationManager.Clone(oldValue) : null; },
				delegate(object args) { return Charts.Chart.CreateChartDesignerForm(); }));
			AddReportAction(new InstrumentEditAction(this, dialogService, assignerService));
			AddReportAction(new RichTextEditAction(this, dialogService, assignerService));
			AddReportAction(new PivotTableEditAction(this, dialogService, assignerService));
			AddReportAction(new TextBoxEditAction(this, dialogService, assignerService));
			AddReportAction(new AdvancedTextEditAction(this, dialogService, assignerService));
			AddReportAction(new BarcodeEditAction(this, dialogService, assignerService));
		}

		/// <summary>
		/// Reads an image file into memory, so the file is not kept open.
		/// </summary>
		private static Image LoadImage(string fileName)
		{
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(fileName)))
			using (Image image = Image.FromStream(stream))
				return new Bitmap(image);
		}

		private object SameValue(object oldValue, object newValue)
		{
			return newValue;
		}

		private object SameValue(object oldValue)
		{
			return oldValue;
		}

		/// <summary>
		/// A command that turns the text of the selected text controls by the angle.
		/// </summary>
		private ReportAction RotateAction(string name, string text, int angle)
		{
			return new SetPropertyValueAction(assignerService, text, text, name, angle,
				delegate(object oldValue, object newValue) { return (((int)oldValue + (int)newValue) % 360 + 360) % 360; },
				"Angle", typeof(int), new Type[0], this);
		}

		#endregion

		#region Undo history

		/// <summary>
		/// Gets the undo history.
		/// </summary>
		internal CommandStack Commands
		{
			get { return commands; }
		}

		#endregion
	}
}
