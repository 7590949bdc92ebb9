using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.Licensing;
using GarteTo.Reporting.Properties;
using GarteTo.Reporting.View.V6;
using GarteTo.Reporting.Windows.Forms;
using Action = GarteTo.Reporting.Windows.Forms.Action;

namespace GarteTo.Reporting.View
{
	/// <summary>
	/// Элемент управления для просмотра, печати и экспорта сформированных отчетов: панель
	/// инструментов, карта документа (закладки), страницы и строка состояния. Все команды
	/// доступны через <see cref="Actions"/> под именами из <see cref="ReportViewerActions"/>.
	/// </summary>
	[LicenseProvider(typeof(ReportLicenseProvider))]
	[Designer(typeof(GarteTo.Reporting.View.Design.ReportViewerDesigner))]
	[ToolboxItem(true)]
	public class ReportViewer : UserControl
	{
		#region UnlicensedReportViewer

		/// <summary>
		/// The viewer of the library's own forms: it does not check the licence when it is
		/// created; the form that holds it calls <see cref="DoValidateLicense"/> where it must.
		/// </summary>
		[ToolboxItem(false)]
		public class UnlicensedReportViewer : ReportViewer
		{
			public UnlicensedReportViewer()
				: base(false)
			{
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// While a source is set, document stays null and Document reads the source's document.
		/// </summary>
		private IReportSource source;
		private Document document;
		private ViewController controller;
		private ViewMode viewMode = ViewMode.ContinuedPage;
		/// <summary>
		/// Kept while there is no controller, and given to each new controller in ResetView.
		/// </summary>
		private Zoom zoom = new Zoom(ZoomMode.PageWidth, 1);
		private MouseMode mouseMode = MouseMode.Pan;
		private ActionCollection actions = new ActionCollection();
		private License license;
		/// <summary>
		/// Until the check has run, IsUnlicensed is false, so no unlicensed mark is painted.
		/// </summary>
		private bool licenseChecked;

		private ToolStrip toolStrip;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel pageStatusLabel;
		private ToolStripStatusLabel zoomStatusLabel;
		private SplitContainer splitContainer;
		private TreeView documentMap;
		private PagesPanel pagesPanel;
		private ToolTip toolTip;

		// Pages gone to, for Backwards and Forward.
		private List<int> history = new List<int>();
		/// <summary>
		/// -1 means an empty history. Otherwise it points to the entry of the page shown.
		/// </summary>
		private int historyIndex = -1;

		private IFindForm findForm;
		private FindTextArgument lastFind;
		/// <summary>
		/// Framed in red when painted, and the starting point of a FromCurrent search.
		/// </summary>
		private ReportControl foundControl;

		private Point dragStart;
		/// <summary>
		/// Position at the previous mouse move. Panning and dynamic zoom use the step since then.
		/// </summary>
		private Point dragLast;
		private bool dragging;
		private Rectangle zoomRectangle;

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new viewer; its licence is checked.
		/// </summary>
		public ReportViewer()
			: this(true)
		{
		}

		/// <summary>
		/// The order matters: actions need the tool strip from InitializeComponent, and
		/// UpdateActions disables them before any document exists. The licence check invalidates
		/// pagesPanel, so it must come after InitializeComponent.
		/// </summary>
		private ReportViewer(bool validateLicense)
		{
			InitializeComponent();
			CreateActions();
			UpdateActions();
			if (validateLicense)
				DoValidateLicense();
		}

		/// <summary>
		/// Checks the licence of the viewer. Without a licence the viewer runs as the unlicensed
		/// version: every page it shows is marked so.
		/// </summary>
		public void DoValidateLicense()
		{
			// Only the licence it returns is kept. A null licence marks the viewer unlicensed.
			LicenseManager.IsValid(typeof(ReportViewer), this, out license);
			licenseChecked = true;
			// Repaints so the unlicensed mark appears or goes at once.
			pagesPanel.Invalidate();
		}

		private void InitializeComponent()
		{
			toolStrip = new ToolStrip();
			statusStrip = new StatusStrip();
			pageStatusLabel = new ToolStripStatusLabel();
			zoomStatusLabel = new ToolStripStatusLabel();
			splitContainer = new SplitContainer();
			documentMap = new TreeView();
			pagesPanel = new PagesPanel(this);
			toolTip = new ToolTip();

			SuspendLayout();
			toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			toolStrip.Dock = DockStyle.Top;

			pageStatusLabel.Spring = true;
			pageStatusLabel.TextAlign = ContentAlignment.MiddleLeft;
			statusStrip.Items.AddRange(new ToolStripItem[] { pageStatusLabel, zoomStatusLabel });
			statusStrip.Dock = DockStyle.Bottom;

			documentMap.Dock = DockStyle.Fill;
			documentMap.HideSelection = false;
			documentMap.AfterSelect += new TreeViewEventHandler(documentMap_AfterSelect);

			splitContainer.Dock = DockStyle.Fill;
			splitContainer.Panel1.Controls.Add(documentMap);
			splitContainer.Panel2.Controls.Add(pagesPanel);
			splitContainer.Panel1Collapsed = true;
			pagesPanel.Dock = DockStyle.Fill;

			Controls.Add(splitContainer);
			Controls.Add(statusStrip);
			Controls.Add(toolStrip);
			Size = new Size(500, 400);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		#region Actions

		/// <summary>
		/// Only tool bar actions get a button. Its Name is the action name, which HideControl
		/// removes by key.
		/// </summary>
		private Action AddAction(string name, string text, Image image, bool showText, EventHandler execute, bool inToolBar)
		{
			string localized = Language.CurrentLanguage.GetString("Reporting.View.ReportViewer", name, text);
			Action action = new Action(actions, name, localized, localized, showText, execute);
			action.Image = image;
			if (inToolBar)
			{
				ToolStripButton button = new ToolStripButton(localized, image);
				button.Name = name;
				action.BindControl(button);
				toolStrip.Items.Add(button);
			}
			return action;
		}

		private void AddSeparator()
		{
			toolStrip.Items.Add(new ToolStripSeparator());
		}

		private void CreateActions()
		{
			AddAction(ReportViewerActions.Print, "Print", Resources.Print, false, delegate { PrintReport(); }, true);
			AddAction(ReportViewerActions.Export, "Export", Resources.Export, false, delegate { ExportReport(); }, true);
			AddAction(ReportViewerActions.Load, "Open", Resources.Open, false, delegate { LoadDocument(); }, true);
			AddAction(ReportViewerActions.Save, "Save", Resources.Save, false, delegate { SaveDocument(); }, true);
			AddSeparator();
			AddAction(ReportViewerActions.Find, "Find", Resources.Find, false, delegate { ShowFindForm(); }, true);
			AddAction(ReportViewerActions.FindNext, "Find next", null, false, delegate { FindNext(); }, false);
			AddSeparator();
			AddAction(ReportViewerActions.FirstPage, "First page", Resources.GotoFirstPage, false, delegate { GoToPage(0); }, true);
			// These may ask for page -1 or Count. UpdateActions disables them at the ends.
			AddAction(ReportViewerActions.PrevPage, "Previous page", Resources.GotoPreviewsPage, false, delegate { GoToPage(PageIndex - 1); }, true);
			AddAction(ReportViewerActions.NextPage, "Next page", Resources.GotoNextPage, false, delegate { GoToPage(PageIndex + 1); }, true);
			AddAction(ReportViewerActions.LastPage, "Last page", Resources.GotoLastPage, false, delegate { GoToPage(Document.Pages.Count - 1); }, true);
			AddAction(ReportViewerActions.GotoPage, "Go to page", null, false, delegate { ShowGotoPageDialog(); }, false);
			AddAction(ReportViewerActions.Backwards, "Backward", Resources.MoveBackward, false, delegate { MoveInHistory(-1); }, true);
			AddAction(ReportViewerActions.Forward, "Forward", Resources.MoveForward, false, delegate { MoveInHistory(1); }, true);
			AddSeparator();
			AddAction(ReportViewerActions.Pan, "Pan", Resources.PanTool, false, delegate { MouseMode = MouseMode.Pan; }, true);
			AddAction(ReportViewerActions.DynamicZoom, "Dynamic zoom", Resources.DynamicZoom, false, delegate { MouseMode = MouseMode.DynamicZoom; }, true);
			AddAction(ReportViewerActions.ZoomRectangle, "Zoom to rectangle", Resources.RegionZoom, false, delegate { MouseMode = MouseMode.WindowZoom; }, true);
			AddAction(ReportViewerActions.ZoomIn, "Zoom in", Resources.ZoomIn, false, delegate { controller.ZoomIn(); }, true);
			AddAction(ReportViewerActions.ZoomOut, "Zoom out", Resources.ZoomOut, false, delegate { controller.ZoomOut(); }, true);
			AddAction(ReportViewerActions.WholePage, "Whole page", Resources.FitWholePage, false, delegate { Zoom = new Zoom(ZoomMode.WholePage, 1); }, true);
			AddAction(ReportViewerActions.PageWidth, "Page width", Resources.FitToPageWidth, false, delegate { Zoom = new Zoom(ZoomMode.PageWidth, 1); }, true);
			AddAction(ReportViewerActions.ActualSize, "Actual size", Resources.ActualSize, false, delegate { Zoom = new Zoom(1); }, true);
			AddAction(ReportViewerActions.CustomZoom, "Zoom...", null, false, delegate { ShowCustomZoomDialog(); }, false);
			// Zoom names built here are not in ReportViewerActions, so UpdateActions enables them
			// whenever there are pages.
			foreach (int percent in new int[] { 25, 50, 100, 125, 150, 200, 300, 500 })
			{
				// Declared inside the loop so each delegate keeps its own value; "Zoom125" sets
				// scale 1.25.
				double scale = percent / 100.0;
				AddAction("Zoom" + percent, percent + "%", null, false, delegate { Zoom = new Zoom(scale); }, false);
			}
			AddSeparator();
			AddAction(ReportViewerActions.SinglePage, "Single page", null, true, delegate { ViewMode = ViewMode.SinglePage; }, true);
			AddAction(ReportViewerActions.ContinuedPage, "Continuous", null, true, delegate { ViewMode = ViewMode.ContinuedPage; }, true);
			AddSeparator();
			AddAction(ReportViewerActions.RefreshReport, "Refresh", Resources.Refresh, false, delegate { RefreshReport(); }, true);
			// Editing a template needs the designer, which the viewer cannot open.
			Action edit = AddAction(ReportViewerActions.EditReport, "Edit report", Resources.EditReport, false, null, false);
			// With no handler it is also always disabled in UpdateActions.
			edit.Visible = false;
			AddAction(ReportViewerActions.About, "About", null, false, delegate { ShowAbout(); }, false);
		}

		/// <summary>
		/// Shows the state of the document on the actions.
		/// </summary>
		private void UpdateActions()
		{
			bool hasPages = Document != null && Document.Pages.Count > 0;
			// Without pages the page is taken as 0, so Document is never read when null.
			int page = hasPages ? PageIndex : 0;
			foreach (Action action in actions)
			{
				switch (action.Name)
				{
					// Their state is never changed here, so they stay usable without a document.
					case ReportViewerActions.Load:
					case ReportViewerActions.About:
						break;
					case ReportViewerActions.EditReport:
						action.Enabled = false;
						break;
					case ReportViewerActions.RefreshReport:
						action.Enabled = source != null;
						break;
					case ReportViewerActions.FirstPage:
					case ReportViewerActions.PrevPage:
						action.Enabled = hasPages && page > 0;
						break;
					case ReportViewerActions.NextPage:
					case ReportViewerActions.LastPage:
						action.Enabled = hasPages && page < Document.Pages.Count - 1;
						break;
					case ReportViewerActions.Backwards:
						// Needs an entry before the current one; the first entry cannot go back.
						action.Enabled = hasPages && historyIndex > 0;
						break;
					case ReportViewerActions.Forward:
						action.Enabled = hasPages && historyIndex < history.Count - 1;
						break;
					case ReportViewerActions.FindNext:
						action.Enabled = hasPages && lastFind != null;
						break;
					default:
						action.Enabled = hasPages;
						break;
				}
			}
			// Indexing by name requires these actions to exist; all are created in CreateActions.
			actions[ReportViewerActions.Pan].Checked = mouseMode == MouseMode.Pan;
			actions[ReportViewerActions.DynamicZoom].Checked = mouseMode == MouseMode.DynamicZoom;
			actions[ReportViewerActions.ZoomRectangle].Checked = mouseMode == MouseMode.WindowZoom;
			Zoom current = Zoom;
			actions[ReportViewerActions.WholePage].Checked = current.Mode == ZoomMode.WholePage;
			actions[ReportViewerActions.PageWidth].Checked = current.Mode == ZoomMode.PageWidth;
			// Checked only for an explicit scale of exactly 1, not for a fitting mode that comes
			// to 1.
			actions[ReportViewerActions.ActualSize].Checked = current.Mode == ZoomMode.Scale && current.Scale == 1;
			actions[ReportViewerActions.SinglePage].Checked = viewMode == ViewMode.SinglePage;
			actions[ReportViewerActions.ContinuedPage].Checked = viewMode == ViewMode.ContinuedPage;

			if (hasPages)
				pageStatusLabel.Text = string.Format(Language.CurrentLanguage.GetString("Reporting.View.ReportViewer", "PageOf", "Page {0} of {1}"), page + 1, Document.Pages.Count);
			else
				pageStatusLabel.Text = string.Empty;
			// Example: scale 1.25 shows "125%" and 0.333 shows "33%".
			zoomStatusLabel.Text = hasPages ? Math.Round(current.Scale * 100) + "%" : string.Empty;
		}

		/// <summary>
		/// Gets the actions of the viewer by the names of <see cref="ReportViewerActions"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ActionCollection Actions
		{
			get { return actions; }
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the report shown; the viewer shows its document and follows its renders.
		/// </summary>
		[DefaultValue(null)]
		public IReportSource Source
		{
			get { return source; }
			set
			{
				// The same source again resets nothing, so the page and history are kept.
				if (source == value)
					return;
				// Unhooked so that renders of the old source no longer reset this viewer.
				if (source != null)
					source.RenderCompleted -= new EventHandler(source_RenderCompleted);
				source = value;
				// Cleared because the getter now returns the source's document.
				document = null;
				if (source != null)
					source.RenderCompleted += new EventHandler(source_RenderCompleted);
				ResetView();
			}
		}

		/// <summary>
		/// Gets or sets the rendered document shown; it is the source's document when a source is set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Document Document
		{
			get
			{
				if (source != null)
					return source.Document;
				return document;
			}
			set
			{
				// Setting a document drops any source. Refresh becomes disabled, and the old
				// source's renders are no longer followed. The view resets even when the same
				// document is set again.
				if (source != null)
					source.RenderCompleted -= new EventHandler(source_RenderCompleted);
				source = null;
				document = value;
				ResetView();
			}
		}

		/// <summary>
		/// Gets or sets the shown page, from 0.
		/// </summary>
		[DefaultValue(0)]
		public int PageIndex
		{
			// Reads 0 with no controller, and a set without a controller is ignored. Setting it
			// adds nothing to history, unlike GoToPage.
			get { return controller == null ? 0 : controller.PageNumber; }
			set
			{
				if (controller != null)
				{
					controller.PageNumber = value;
					UpdateScrollBars();
					UpdateActions();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether one page at a time or all pages one under another are shown.
		/// </summary>
		[DefaultValue(ViewMode.ContinuedPage)]
		public ViewMode ViewMode
		{
			get { return viewMode; }
			set
			{
				if (viewMode == value)
					return;
				// Must be set before CreateController, which picks the controller class by it.
				viewMode = value;
				if (controller != null)
				{
					// The new controller is set first, so it already has the client size, and then
					// Sync is called with the old one.
					ViewController old = controller;
					SetController(CreateController(Document));
					controller.Sync(old);
				}
				UpdateActions();
			}
		}

		/// <summary>
		/// Gets or sets the zoom of the pages.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Zoom Zoom
		{
			// The controller's zoom also follows zoom in, zoom out and the mouse.
			get { return controller == null ? zoom : controller.Zoom; }
			set
			{
				// ResetView starts each new document from this value. Zoom changed on the
				// controller by the mouse or zoom steps is not copied back here.
				zoom = value;
				if (controller != null)
					controller.Zoom = value;
				UpdateActions();
			}
		}

		/// <summary>
		/// Gets or sets what dragging the mouse over the pages does.
		/// </summary>
		[DefaultValue(MouseMode.Pan)]
		public MouseMode MouseMode
		{
			get { return mouseMode; }
			set
			{
				// Only the actions update here. The pages cursor changes on the next mouse move.
				mouseMode = value;
				UpdateActions();
			}
		}

		/// <summary>
		/// Gets or sets whether the tool bar is shown.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowToolBar
		{
			get { return toolStrip.Visible; }
			set { toolStrip.Visible = value; }
		}

		/// <summary>
		/// Gets or sets whether the status bar is shown.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowStatusBar
		{
			get { return statusStrip.Visible; }
			set { statusStrip.Visible = value; }
		}

		/// <summary>
		/// Gets or sets whether the status bar shows the sizing grip.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowStatusBarGrip
		{
			get { return statusStrip.SizingGrip; }
			set { statusStrip.SizingGrip = value; }
		}

		/// <summary>
		/// Gets or sets whether the refresh action is shown.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowRefresh
		{
			// This hides or shows through the action, while HideControl removes the button for
			// good.
			get { return actions[ReportViewerActions.RefreshReport].Visible; }
			set { actions[ReportViewerActions.RefreshReport].Visible = value; }
		}

		/// <summary>
		/// Gets whether the viewer has checked its licence and runs without one.
		/// </summary>
		[Browsable(false)]
		internal bool IsUnlicensed
		{
			// False before the check, so a viewer not yet checked shows no mark.
			get { return licenseChecked && license == null; }
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when the viewer shows another document.
		/// </summary>
		public event EventHandler OnResetView;

		private void source_RenderCompleted(object sender, EventArgs e)
		{
			// The source may raise this on another thread. It is re-posted to the UI thread and
			// not waited for.
			if (InvokeRequired)
				BeginInvoke(new EventHandler(source_RenderCompleted), sender, e);
			else
				ResetView();
		}

		#endregion

		#region Controls of the V6 forms

		/// <summary>
		/// Occurs when the area of the pages is invalidated: the page, the zoom or the document
		/// shown have changed.
		/// </summary>
		public event EventHandler InvalidatingReportArea;

		/// <summary>
		/// Gets the viewer that shows the pages: the viewer itself.
		/// </summary>
		[Browsable(false)]
		public ReportViewer Viewer
		{
			get { return this; }
		}

		/// <summary>
		/// Hides one of the viewer's tool bar buttons or status bar fields; a control that the
		/// viewer does not have is ignored.
		/// </summary>
		public void HideControl(ReportViewerControls control)
		{
			string name;
			switch (control)
			{
				case ReportViewerControls.Back: name = ReportViewerActions.Backwards; break;
				case ReportViewerControls.Forward: name = ReportViewerActions.Forward; break;
				case ReportViewerControls.Print: name = ReportViewerActions.Print; break;
				case ReportViewerControls.Open: name = ReportViewerActions.Load; break;
				case ReportViewerControls.Save: name = ReportViewerActions.Save; break;
				case ReportViewerControls.Export: name = ReportViewerActions.Export; break;
				case ReportViewerControls.Find: name = ReportViewerActions.Find; break;
				case ReportViewerControls.Refresh: name = ReportViewerActions.RefreshReport; break;
				case ReportViewerControls.EditDocument: name = ReportViewerActions.EditReport; break;
				case ReportViewerControls.Pan: name = ReportViewerActions.Pan; break;
				case ReportViewerControls.DynamicZoom: name = ReportViewerActions.DynamicZoom; break;
				case ReportViewerControls.ZoomIn: name = ReportViewerActions.ZoomIn; break;
				case ReportViewerControls.ZoomOut: name = ReportViewerActions.ZoomOut; break;
				case ReportViewerControls.RectangleZoom: name = ReportViewerActions.ZoomRectangle; break;
				case ReportViewerControls.WholePage: name = ReportViewerActions.WholePage; break;
				case ReportViewerControls.PageWidth: name = ReportViewerActions.PageWidth; break;
				case ReportViewerControls.OriginalSize: name = ReportViewerActions.ActualSize; break;
				case ReportViewerControls.SinglePageMode: name = ReportViewerActions.SinglePage; break;
				case ReportViewerControls.ContinuedPageMode: name = ReportViewerActions.ContinuedPage; break;
				// These are status labels, so they are hidden, not removed. UpdateActions still
				// writes their text.
				case ReportViewerControls.PageSelection:
					pageStatusLabel.Visible = false;
					return;
				case ReportViewerControls.Zoom:
					zoomStatusLabel.Visible = false;
					return;
				default:
					return;
			}
			// Taken off the tool bar: its action would show a hidden button again.
			toolStrip.Items.RemoveByKey(name);
		}

		/// <summary>
		/// Adds an item to the right end of the status bar.
		/// </summary>
		public void AddControlToStatusBar(ToolStripItem item)
		{
			statusStrip.Items.Add(item);
		}

		#endregion

		#region View

		/// <summary>
		/// Picks the class by the viewMode field, not by the argument.
		/// </summary>
		private ViewController CreateController(Document doc)
		{
			if (viewMode == ViewMode.SinglePage)
				return new SinglePageViewController(doc);
			return new ContinuedPageViewController(doc);
		}

		private void SetController(ViewController newController)
		{
			// Unhooked so a replaced controller no longer triggers repaints.
			if (controller != null)
				controller.NeedInvalidate -= new EventHandler(controller_NeedInvalidate);
			controller = newController;
			if (controller != null)
			{
				controller.NeedInvalidate += new EventHandler(controller_NeedInvalidate);
				// Sized to the area left by the scroll bars before the bars are worked out.
				controller.ClientSize = pagesPanel.ViewSize;
			}
			UpdateScrollBars();
			pagesPanel.Invalidate();
		}

		private void controller_NeedInvalidate(object sender, EventArgs e)
		{
			// Scroll bars come first because showing or hiding one changes the client size.
			UpdateScrollBars();
			UpdateActions();
			pagesPanel.Invalidate();
		}

		/// <summary>
		/// Shows the current document from its first page and builds its document map.
		/// </summary>
		private void ResetView()
		{
			Document doc = Document;
			// History and the found control refer to the previous document, so they are dropped.
			history.Clear();
			historyIndex = -1;
			foundControl = null;
			if (doc == null)
			{
				SetController(null);
			}
			else
			{
				ViewController newController = CreateController(doc);
				// Takes the zoom field, not the zoom of the controller being replaced.
				newController.Zoom = zoom;
				SetController(newController);
				// A new document always opens at page 0, which is also the first history entry.
				controller.PageHome();
				AddToHistory(0);
			}
			BuildDocumentMap(doc);
			UpdateActions();
			// Raised also when the view is reset to no document.
			if (OnResetView != null)
				OnResetView(this, EventArgs.Empty);
		}

		private void BuildDocumentMap(Document doc)
		{
			documentMap.Nodes.Clear();
			BookmarkTreeNode root = doc == null ? null : doc.GetBookmarkTree();
			// A root without children counts as no bookmarks and keeps the map hidden.
			if (root == null || root.Nodes.Count == 0)
			{
				splitContainer.Panel1Collapsed = true;
				return;
			}
			// A root without text is titled with the document name.
			TreeNode rootNode = new TreeNode(string.IsNullOrEmpty(root.Text) ? doc.Name : root.Text);
			AddBookmarkNodes(rootNode, root);
			documentMap.Nodes.Add(rootNode);
			rootNode.Expand();
			splitContainer.Panel1Collapsed = false;
		}

		private static void AddBookmarkNodes(TreeNode node, BookmarkTreeNode bookmark)
		{
			foreach (BookmarkTreeNode child in bookmark.Nodes)
			{
				TreeNode childNode = new TreeNode(child.Text);
				// Selecting a node whose Control is not a ReportControl does nothing.
				childNode.Tag = child.Control;
				AddBookmarkNodes(childNode, child);
				node.Nodes.Add(childNode);
			}
		}

		/// <summary>
		/// AfterSelect fires only when the selection changes, so clicking the selected node again
		/// does not scroll back to it.
		/// </summary>
		private void documentMap_AfterSelect(object sender, TreeViewEventArgs e)
		{
			ReportControl control = e.Node.Tag as ReportControl;
			if (control != null)
				ShowControl(control);
		}

		/// <summary>
		/// Goes to the page of the control and scrolls the control into view.
		/// </summary>
		private void ShowControl(ReportControl control)
		{
			if (controller == null || control == null)
				return;
			// This may change the page, and the page it ends on goes into history.
			controller.EnsureVisible(control, true);
			AddToHistory(controller.PageNumber);
			UpdateScrollBars();
			UpdateActions();
			pagesPanel.Invalidate();
		}

		private void GoToPage(int page)
		{
			if (controller == null)
				return;
			// The page change and PageHome are made inside one update. The finally ends the update
			// even if setting the page throws.
			controller.BeginUpdate();
			try
			{
				controller.PageNumber = page;
				controller.PageHome();
			}
			finally
			{
				controller.EndUpdate();
			}
			// Records the page the controller ended on, not the argument.
			AddToHistory(controller.PageNumber);
			UpdateActions();
		}

		private void AddToHistory(int page)
		{
			// A repeat of the current page is not added. Going somewhere after Backwards drops the
			// forward entries: with [0,3,5] at page 3, going to 7 gives [0,3,7].
			if (historyIndex >= 0 && history[historyIndex] == page)
				return;
			if (historyIndex < history.Count - 1)
				history.RemoveRange(historyIndex + 1, history.Count - historyIndex - 1);
			history.Add(page);
			historyIndex = history.Count - 1;
		}

		/// <summary>
		/// Moves within history without adding to it. A step past either end does nothing.
		/// </summary>
		private void MoveInHistory(int step)
		{
			int index = historyIndex + step;
			if (index < 0 || index >= history.Count || controller == null)
				return;
			historyIndex = index;
			controller.BeginUpdate();
			try
			{
				controller.PageNumber = history[index];
				controller.PageHome();
			}
			finally
			{
				controller.EndUpdate();
			}
			UpdateActions();
		}

		private void UpdateScrollBars()
		{
			pagesPanel.UpdateScrollBars(controller);
		}

		private void ShowCustomZoomDialog()
		{
			using (IZoomScaleForm dlg = ReportingFormFactory.Factory.CreateZoomScaleForm())
			{
				// The dialog starts from the current scale, also when a fitting mode is active.
				dlg.ZoomScale = Zoom.Scale;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					Zoom = new Zoom(dlg.ZoomScale);
			}
		}

		private void ShowGotoPageDialog()
		{
			if (Document == null)
				return;
			using (IPageNumberForm dlg = ReportingFormFactory.Factory.CreatePageNumberForm())
			{
				dlg.SetParams(PageIndex, Document.Pages.Count);
				if (dlg.ShowDialog(this) == DialogResult.OK)
					GoToPage(dlg.PageNumber);
			}
		}

		private void ShowAbout()
		{
			string text = Language.CurrentLanguage.GetString("Reporting.View.ReportViewer", "AboutText", "Report viewer, version {0}");
			if (IsUnlicensed)
				text += Environment.NewLine + Language.CurrentLanguage.GetString("Reporting.View.ReportViewer", "Unlicensed", "Unlicensed version");
			FrameworkFormFactory.Factory.ShowMessage(this, string.Format(text, typeof(ReportViewer).Assembly.GetName().Version));
		}

		#endregion

		#region Find

		private void ShowFindForm()
		{
			// Only one find form exists at a time. Closing it clears the field, so the next Find
			// creates a new one.
			if (findForm == null)
			{
				findForm = ReportingFormFactory.Factory.CreateFindForm();
				findForm.Find += new FindEventHandler(findForm_Find);
				((Form)findForm).FormClosed += delegate { findForm = null; };
			}
			// FindForm here is Control.FindForm: the form holding the viewer, which becomes the
			// owner.
			findForm.Show(FindForm());
		}

		private void FindNext()
		{
			// While the find form is open, it repeats its own search. Otherwise the last argument
			// is reused from the found control.
			if (findForm != null)
				findForm.FindText(true);
			else if (lastFind != null)
			{
				// This changes the stored argument, so later repeats also start from the current
				// control.
				lastFind.FindScope = FindScope.FromCurrent;
				FindText(lastFind);
			}
		}

		private void findForm_Find(object sender, FindEventArgs e)
		{
			// The message is owned by the find form while it is open.
			if (FindText(e.FindTextArgument) == null)
				FrameworkFormFactory.Factory.ShowMessage((IWin32Window)findForm ?? this,
					Language.CurrentLanguage.GetString("Reporting.View.ReportViewer", "TextNotFound", "The text was not found."));
		}

		/// <summary>
		/// Looks for the text in the document's controls in page order, from the first (or
		/// last) page or from the control found before; shows and marks the control found.
		/// </summary>
		/// <returns>The control found, or null.</returns>
		public ReportControl FindText(FindTextArgument argument)
		{
			Document doc = Document;
			// Kept even with no document, so Find next can run later.
			lastFind = argument;
			if (doc == null)
				return null;
			// Flattened depth first in page order, each container before its children.
			List<ReportControl> controls = new List<ReportControl>();
			foreach (Page page in doc.Pages)
				AddControls(page, controls);
			bool up = argument.FindDirection == FindDirection.Up;
			int start;
			// FromCurrent continues next to the found control: at index 4, down starts at 5 and up
			// at 3. With no found control, up starts from the end and down from the start.
			if (argument.FindScope == FindScope.FromCurrent && foundControl != null && controls.Contains(foundControl))
				start = controls.IndexOf(foundControl) + (up ? -1 : 1);
			else if (argument.FindScope == FindScope.FromEnd || (argument.FindScope == FindScope.FromCurrent && up))
				start = controls.Count - 1;
			else
				start = 0;
			// The search stops at either end and does not wrap.
			for (int i = start; i >= 0 && i < controls.Count; i += up ? -1 : 1)
			{
				if (controls[i].FindText(argument))
				{
					foundControl = controls[i];
					ShowControl(foundControl);
					return foundControl;
				}
			}
			// A failed search clears the red frame.
			foundControl = null;
			pagesPanel.Invalidate();
			UpdateActions();
			return null;
		}

		private static void AddControls(DOM.IContainerControl container, List<ReportControl> controls)
		{
			foreach (ReportControl control in container.Controls)
			{
				controls.Add(control);
				if (control is DOM.IContainerControl)
					AddControls((DOM.IContainerControl)control, controls);
			}
		}

		#endregion

		#region Print, export, load and save

		/// <summary>
		/// Prints the document: the print dialog chooses the printer and the pages.
		/// </summary>
		public void PrintReport()
		{
			if (Document == null)
				return;
			using (ReportPrintDocument printDocument = CreatePrintDocument())
			using (PrintDialog dialog = new PrintDialog())
			{
				dialog.Document = printDocument;
				dialog.AllowSomePages = true;
				dialog.UseEXDialog = true;
				// The dialog's range is 1-based: 12 pages give 1 to 12.
				printDocument.PrinterSettings.MinimumPage = 1;
				printDocument.PrinterSettings.MaximumPage = Document.Pages.Count;
				printDocument.PrinterSettings.FromPage = 1;
				printDocument.PrinterSettings.ToPage = Document.Pages.Count;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
					printDocument.Print();
			}
		}

		/// <summary>
		/// Creates the print document of the shown report, its paper and orientation taken from
		/// the first page.
		/// </summary>
		public ReportPrintDocument CreatePrintDocument()
		{
			ReportPrintDocument printDocument = new ReportPrintDocument();
			// Without a source, the document is wrapped so the print document still has a source.
			printDocument.Source = source ?? new DocumentSource(Document);
			// Document must be set; PrintReport checks it before calling.
			printDocument.DocumentName = string.IsNullOrEmpty(Document.Title) ? Document.Name : Document.Title;
			if (Document.Pages.Count > 0)
			{
				// Example: a page 2480 units wide gives a paper width of 827.
				Page first = Document.Pages[0];
				// Page sizes are in 1/300 inch, paper sizes in 1/100 inch.
				printDocument.DefaultPageSettings.PaperSize = new PaperSize("Custom", (int)Math.Round(first.TemplateSize.Width / 3), (int)Math.Round(first.TemplateSize.Height / 3));
				printDocument.DefaultPageSettings.Landscape = first.Orientation == PageOrientation.Landscape;
			}
			return printDocument;
		}

		/// <summary>
		/// Asks for a file and a format of the registered export filters and exports the document.
		/// </summary>
		private void ExportReport()
		{
			if (Document == null)
				return;
			List<ExportFilterFactory> factories = new List<ExportFilterFactory>();
			string filter = string.Empty;
			// Items that are not factories are skipped, so the dialog's filters and the factories
			// list stay in the same order.
			foreach (object item in ExportFilter.ExportFilters)
			{
				ExportFilterFactory factory = item as ExportFilterFactory;
				if (factory == null)
					continue;
				factories.Add(factory);
				if (filter.Length > 0)
					filter += "|";
				// Example: name "Text" with extension "txt" gives "Text (*.txt)|*.txt".
				filter += string.Format("{0} (*.{1})|*.{1}", factory.GetFilterName(), factory.GetFilterFileExtension());
			}
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = filter;
				dialog.FileName = Document.Name;
				if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
					return;
				// FilterIndex is 1-based.
				ExportFilter exportFilter = factories[dialog.FilterIndex - 1].CreateFilter();
				// The filter's own options dialog; cancelling it exports nothing.
				if (exportFilter.ShowDialog() == DialogResult.OK)
				{
					try
					{
						exportFilter.Export(Document, dialog.FileName);
					}
					catch (InvalidOperationException ex)
					{
						// A page range past the last page leaves an empty document to the filter.
						FrameworkFormFactory.Factory.ShowMessage(this, ex.Message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private void LoadDocument()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = DocumentFileFilter;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
					Document = (Document)XSerializationManager.Read(dialog.FileName);
			}
		}

		private void SaveDocument()
		{
			if (Document == null)
				return;
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = DocumentFileFilter;
				dialog.FileName = Document.Name;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
					XSerializationManager.Write(Document, dialog.FileName);
			}
		}

		private static string DocumentFileFilter
		{
			get { return Language.CurrentLanguage.GetString("Reporting.View.ReportViewer", "DocumentFilter", "Report documents (*.xml)|*.xml"); }
		}

		private void RefreshReport()
		{
			// Prepare renders the report; the view resets when the source raises RenderCompleted.
			if (source != null)
				source.Prepare();
		}

		/// <summary>
		/// The print source of a document shown without a report source.
		/// </summary>
		private class DocumentSource : IReportSource
		{
			private Document document;

			public DocumentSource(Document document)
			{
				this.document = document;
			}

			public Document Document
			{
				get { return document; }
				set { document = value; }
			}

			public void Prepare()
			{
			}

			public event EventHandler RenderCompleted
			{
				add { }
				remove { }
			}

			public void OnRenderCompleted()
			{
			}

			public event EventHandler RenderCanceled
			{
				add { }
				remove { }
			}

			public event EventHandler<RenderingErrorEventArgs> RenderingError
			{
				add { }
				remove { }
			}

			public void OnRenderCanceled(EventArgs e)
			{
			}

			public void OnRenderingError(RenderingErrorEventArgs e)
			{
			}

			public void OnHyperlinkClick(HyperlinkEventArgs args)
			{
			}
		}

		#endregion

		#region Painting and mouse

		private void PaintPages(Graphics g)
		{
			// The background is cleared even when there is nothing to show.
			g.Clear(SystemColors.AppWorkspace);
			if (controller == null)
				return;
			controller.Paint(g);
			if (foundControl != null && controller.IsVisible(foundControl))
			{
				VectorRectangle bounds = controller.ObjectBounds2Screen(foundControl);
				using (Pen pen = new Pen(Color.Red, 2))
					g.DrawRectangle(pen, (float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
			}
			// Painted in panel coordinates at 8,8, so it stays put while the pages scroll.
			if (IsUnlicensed)
				PaintUnlicensedMark(g);
			// Drawn last so the zoom rectangle lies on top of everything.
			if (dragging && mouseMode == MouseMode.WindowZoom)
				ControlPaint.DrawFocusRectangle(g, zoomRectangle);
		}

		/// <summary>
		/// Marks the pages of the unlicensed version.
		/// </summary>
		private void PaintUnlicensedMark(Graphics g)
		{
			string text = Language.CurrentLanguage.GetString("Reporting.View.ReportViewer", "Unlicensed", "Unlicensed version");
			using (Font font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
			using (Brush brush = new SolidBrush(Color.FromArgb(160, Color.Red)))
				g.DrawString(text, font, brush, 8, 8);
		}

		private void OnPagesMouseDown(MouseEventArgs e)
		{
			if (controller == null || e.Button != MouseButtons.Left)
				return;
			ReportControl control = controller.GetObjectAt(e.Location);
			// A click on a link goes to the source and starts no drag. Without a source, it starts
			// a drag instead.
			if (control != null && !string.IsNullOrEmpty(control.Hyperlink) && source != null)
			{
				source.OnHyperlinkClick(new HyperlinkEventArgs(control.Hyperlink));
				return;
			}
			dragging = true;
			dragStart = e.Location;
			dragLast = e.Location;
			// Reset so a click without moving zooms at the point, not into an earlier rectangle.
			zoomRectangle = Rectangle.Empty;
			pagesPanel.Cursor = GetModeCursor();
		}

		private void OnPagesMouseMove(MouseEventArgs e)
		{
			if (controller == null)
				return;
			if (!dragging)
			{
				ReportControl control = controller.GetObjectAt(e.Location);
				string tip = control == null ? null : control.ToolTip;
				// Compared first so the tip is not set again on every move. A control without a
				// tip clears it.
				if (toolTip.GetToolTip(pagesPanel) != (tip ?? string.Empty))
					toolTip.SetToolTip(pagesPanel, tip);
				pagesPanel.Cursor = control != null && !string.IsNullOrEmpty(control.Hyperlink) ? Cursors.Hand : GetModeCursor();
				return;
			}
			switch (mouseMode)
			{
				case MouseMode.Pan:
					// Pans by the step since the last move; moving from 100 to 103 pans by 3.
					controller.PanView(e.X - dragLast.X, e.Y - dragLast.Y);
					break;
				case MouseMode.DynamicZoom:
					// Each pixel up adds 2% of the current scale, centred on the drag start. At
					// scale 1, 10 px up gives 1.2 and 10 px down gives 0.8.
					controller.ChangeZoom(dragStart, controller.Zoom.Scale * (1.0 + (dragLast.Y - e.Y) / 50.0));
					break;
				case MouseMode.WindowZoom:
					// Min and max give a positive size whatever the drag direction.
					zoomRectangle = Rectangle.FromLTRB(Math.Min(dragStart.X, e.X), Math.Min(dragStart.Y, e.Y), Math.Max(dragStart.X, e.X), Math.Max(dragStart.Y, e.Y));
					pagesPanel.Invalidate();
					break;
			}
			dragLast = e.Location;
		}

		private void OnPagesMouseUp(MouseEventArgs e)
		{
			if (!dragging)
				return;
			dragging = false;
			pagesPanel.Cursor = GetModeCursor();
			// ZoomIn and ZoomOut act on release. No tool bar action sets them; only the MouseMode
			// property does.
			if (mouseMode == MouseMode.ZoomIn && controller != null)
				controller.ZoomIn(e.Location);
			else if (mouseMode == MouseMode.ZoomOut && controller != null)
				controller.ZoomOut(e.Location);
			else if (mouseMode == MouseMode.WindowZoom && controller != null)
			{
				// A rectangle of 4 px or less on a side counts as a click and zooms in at the
				// point.
				if (zoomRectangle.Width > 4 && zoomRectangle.Height > 4)
					controller.ZoomWindow(zoomRectangle);
				else
					controller.ZoomIn(e.Location);
				pagesPanel.Invalidate();
			}
			UpdateActions();
		}

		private void OnPagesMouseWheel(MouseEventArgs e)
		{
			if (controller == null)
				return;
			// Ctrl with the wheel zooms at the pointer; the wheel alone scrolls.
			if ((ModifierKeys & Keys.Control) != 0)
			{
				if (e.Delta > 0)
					controller.ZoomIn(e.Location);
				else
					controller.ZoomOut(e.Location);
			}
			else
				controller.MouseWheel(e.Delta > 0);
		}

		private Cursor GetModeCursor()
		{
			Cursor cursor = null;
			switch (mouseMode)
			{
				case MouseMode.Pan:
					cursor = dragging ? ReportCursors.PanPressed : ReportCursors.Pan;
					break;
				case MouseMode.DynamicZoom:
					cursor = ReportCursors.DynamicZoom;
					break;
				case MouseMode.WindowZoom:
					cursor = ReportCursors.WindowZoom;
					break;
				case MouseMode.ZoomIn:
					cursor = ReportCursors.ZoomIn;
					break;
				case MouseMode.ZoomOut:
					cursor = ReportCursors.ZoomOut;
					break;
			}
			// Modes with no cursor of their own get the default cursor.
			return cursor ?? Cursors.Default;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Without a controller, every key is passed on unhandled.
			if (controller != null)
			{
				switch (keyData)
				{
					case Keys.PageDown:
						GoToPage(PageIndex + 1);
						return true;
					case Keys.PageUp:
						GoToPage(PageIndex - 1);
						return true;
					case Keys.Control | Keys.Home:
						GoToPage(0);
						return true;
					case Keys.Control | Keys.End:
						GoToPage(Document.Pages.Count - 1);
						return true;
					case Keys.Control | Keys.F:
						actions[ReportViewerActions.Find].ExecuteAction();
						return true;
					case Keys.F3:
						actions[ReportViewerActions.FindNext].ExecuteAction();
						return true;
					case Keys.Control | Keys.P:
						actions[ReportViewerActions.Print].ExecuteAction();
						return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// The area the pages are painted on, with its scroll bars.
		/// </summary>
		private class PagesPanel : Control
		{
			private ReportViewer viewer;
			private HScrollBar hScrollBar = new HScrollBar();
			private VScrollBar vScrollBar = new VScrollBar();
			/// <summary>
			/// Guards against re-entry: setting the controller's client size can raise
			/// NeedInvalidate, which calls UpdateScrollBars again.
			/// </summary>
			private bool updatingScrollBars;
			// Visible reads false while the form is not shown, so the bars' state is kept here.
			private bool hScrollBarActive;
			private bool vScrollBarActive;

			// Scroll bars work in integers; the controller's positions are kept in hundredths.
			private const double ScrollScale = 100;

			public PagesPanel(ReportViewer viewer)
			{
				this.viewer = viewer;
				// Double buffered to avoid flicker, and Selectable so it can take focus for keys
				// and the wheel.
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
				hScrollBar.Dock = DockStyle.Bottom;
				vScrollBar.Dock = DockStyle.Right;
				hScrollBar.Scroll += new ScrollEventHandler(hScrollBar_Scroll);
				vScrollBar.Scroll += new ScrollEventHandler(vScrollBar_Scroll);
				Controls.Add(hScrollBar);
				Controls.Add(vScrollBar);
			}

			/// <summary>
			/// Gets the size of the area not covered by the scroll bars.
			/// </summary>
			public Size ViewSize
			{
				get
				{
					// Never negative, even when the bars are wider than the panel.
					return new Size(Math.Max(0, ClientSize.Width - (vScrollBarActive ? vScrollBar.Width : 0)),
						Math.Max(0, ClientSize.Height - (hScrollBarActive ? hScrollBar.Height : 0)));
				}
			}

			public void UpdateScrollBars(ViewController controller)
			{
				if (updatingScrollBars)
					return;
				updatingScrollBars = true;
				try
				{
					if (controller == null)
					{
						hScrollBarActive = vScrollBarActive = false;
						hScrollBar.Visible = false;
						vScrollBar.Visible = false;
						return;
					}
					// A bar shown or hidden changes the client size, which changes the zoom of
					// the fitting modes and so the bars: a few rounds settle it.
					for (int i = 0; i < 3; i++)
					{
						hScrollBarActive = controller.HScrollBarActive;
						vScrollBarActive = controller.VScrollBarActive;
						controller.ClientSize = ViewSize;
						// Stops once the bars agree with the controller. After three rounds, the
						// last state is used.
						if (hScrollBarActive == controller.HScrollBarActive && vScrollBarActive == controller.VScrollBarActive)
							break;
					}
					SetScrollBar(hScrollBar, controller.HScrollBarActive, controller.HScrollBarMaximum, controller.HScrollBarLarge, controller.HScrollBarSmall, controller.HScrollBarPosition);
					SetScrollBar(vScrollBar, controller.VScrollBarActive, controller.VScrollBarMaximum, controller.VScrollBarLarge, controller.VScrollBarSmall, controller.VScrollBarPosition);
				}
				finally
				{
					updatingScrollBars = false;
				}
			}

			private static void SetScrollBar(ScrollBar bar, bool active, double maximum, double large, double small, double position)
			{
				bar.Visible = active;
				if (!active)
					return;
				// At least 1, since a zero LargeChange would break paging.
				int largeChange = Math.Max(1, (int)(large * ScrollScale));
				bar.Minimum = 0;
				// A scroll bar reaches at most Maximum - LargeChange + 1, so LargeChange - 1 is
				// added. With maximum 10.5 and large 3, Maximum is 1349 and the top value is 1050.
				bar.Maximum = (int)(maximum * ScrollScale) + largeChange - 1;
				bar.LargeChange = largeChange;
				bar.SmallChange = Math.Max(1, (int)(small * ScrollScale));
				// Clamped into the range the bar accepts.
				bar.Value = Math.Max(0, Math.Min(bar.Maximum - largeChange + 1, (int)(position * ScrollScale)));
			}

			private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
			{
				if (viewer.controller != null)
					viewer.controller.HScrollBarPosition = e.NewValue / ScrollScale;
			}

			private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
			{
				if (viewer.controller != null)
					viewer.controller.VScrollBarPosition = e.NewValue / ScrollScale;
			}

			protected override void OnResize(EventArgs e)
			{
				base.OnResize(e);
				if (viewer.controller != null)
				{
					// The controller gets the new size before the bars are worked out.
					viewer.controller.ClientSize = ViewSize;
					UpdateScrollBars(viewer.controller);
				}
			}

			protected override void OnInvalidated(InvalidateEventArgs e)
			{
				base.OnInvalidated(e);
				// Raised on every invalidation, including scrolling and zooming.
				if (viewer.InvalidatingReportArea != null)
					viewer.InvalidatingReportArea(viewer, EventArgs.Empty);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				viewer.PaintPages(e.Graphics);
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				// Takes focus so keys and the wheel reach the viewer after a click on the pages.
				Focus();
				base.OnMouseDown(e);
				viewer.OnPagesMouseDown(e);
			}

			protected override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove(e);
				viewer.OnPagesMouseMove(e);
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);
				viewer.OnPagesMouseUp(e);
			}

			protected override void OnMouseWheel(MouseEventArgs e)
			{
				base.OnMouseWheel(e);
				viewer.OnPagesMouseWheel(e);
			}
		}

		#endregion
	}
}
