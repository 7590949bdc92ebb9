/*
 * Shows a report in a window whose menu items have no logic of their own: each one is bound to a
 * named action of the embedded report viewer control, which fills the area below the menu strip.
 * Each constructor runs designer setup, then the action bindings, then subscribes to the viewer's
 * reset event, which rebuilds the window caption from the current document. The public
 * constructors also call the viewer's license check, while the internal factory builds the form
 * through a private constructor that skips it. On load, the localization provider applies
 * translated texts and reports a failure in a message box instead of throwing. The IPreviewForm
 * and IFormBase members pass straight through to the inherited Form members.
 */
using System;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Properties;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Windows.Forms;
namespace GarteTo.Reporting.View
{
	/// <summary>
	/// Форма предназначена для предварительного просмотра отчетов.
	/// </summary>
	///
	public class PreviewForm : System.Windows.Forms.Form, IPreviewForm
	{
		/// <summary>
		/// Обязательная переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region component
		/// <summary>
		/// Created and docked to fill in InitializeComponent; every other member reaches the viewer
		/// through this field or the ReportViewer property, which returns it unchanged.
		/// </summary>
		private ReportViewer.UnlicensedReportViewer reportViewer;
		private System.Windows.Forms.MenuStrip mainMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem exitViewerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem navigateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem documentToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		/// <summary>
		/// Owned by the components container, so Dispose releases it; the texts bound to it through
		/// SetLocalization are applied only when OnLoad calls Localize.
		/// </summary>
		private LocalizationProvider lp;
		private System.Windows.Forms.ToolStripMenuItem panToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dynamicZoomToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomToRectangleToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem wholePageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pageWidthToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem actualSizeToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem firstPageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem nextPageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lastPageToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem gotoPageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem forwardToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem backwardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem prevPageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem customZoomToolStripMenuItem;

		#endregion component

		#region initialize
		/// <summary>
		/// Order matters: InitMenu and the event subscription both dereference reportViewer, which
		/// stays null until InitializeComponent has run.
		/// </summary>
		private void Initialize()
		{
			InitializeComponent();
			InitMenu();
			this.ReportViewer.OnResetView += new EventHandler(reportViewer_OnResetView);
		}

		/// <summary>
		/// Assigns the given source directly to the viewer with no check of its own.
		/// </summary>
		private void InitializeReportSource(IReportSource report)
		{
			reportViewer.Source = report;
		}

		/// <summary>
		///  Инициализирует новый экземпляр класса <see cref="PreviewForm"/>
		/// </summary>
		public PreviewForm()
		{
			Initialize();
			// Runs only after Initialize, because the viewer does not exist before
			// InitializeComponent.
			reportViewer.DoValidateLicense();
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="PreviewForm"/>, с заданным отчетом для предпросмотра.
		/// </summary>
		/// <param name="report">Отчет для предпросмотра.</param>
		public PreviewForm(IReportSource report)
			: this()
		{
			// Chaining to the parameterless constructor means the license check runs before the
			// report source is assigned.
			InitializeReportSource(report);
		}
		/// <summary>
		/// Performs the same setup as the public report constructor but never calls
		/// DoValidateLicense.
		/// </summary>
		private PreviewForm(Type type, IReportSource report)
		{
			Initialize();
			InitializeReportSource(report);
		}

		/// <summary>
		/// Gives internal callers a form with its source set and no license check.
		/// </summary>
		internal static PreviewForm CreateUnlicensePreviewForm(IReportSource report)
		{
			return new PreviewForm(typeof(PreviewForm), report);
		}


		private void InitMenu()
		{
			// Every key must name an action in the viewer's Actions collection, and BindControl
			// attaches the menu item to it; the exit item is not bound here and is handled by
			// exitMenuItem_Click instead.
			reportViewer.Actions["Load"].BindControl(openToolStripMenuItem);
			reportViewer.Actions["Save"].BindControl(saveToolStripMenuItem);
			reportViewer.Actions["Export"].BindControl(exportToolStripMenuItem);
			reportViewer.Actions["Print"].BindControl(printToolStripMenuItem);
			reportViewer.Actions["Pan"].BindControl(panToolStripMenuItem);
			reportViewer.Actions["ZoomIn"].BindControl(zoomInToolStripMenuItem);
			reportViewer.Actions["ZoomOut"].BindControl(zoomOutToolStripMenuItem);
			reportViewer.Actions["ZoomRectangle"].BindControl(zoomToRectangleToolStripMenuItem);
			reportViewer.Actions["DynamicZoom"].BindControl(dynamicZoomToolStripMenuItem);
			reportViewer.Actions["WholePage"].BindControl(wholePageToolStripMenuItem);
			reportViewer.Actions["PageWidth"].BindControl(pageWidthToolStripMenuItem);
			reportViewer.Actions["ActualSize"].BindControl(actualSizeToolStripMenuItem);
			reportViewer.Actions["CustomZoom"].BindControl(customZoomToolStripMenuItem);
			reportViewer.Actions["Backwards"].BindControl(backwardToolStripMenuItem);
			reportViewer.Actions["Forward"].BindControl(forwardToolStripMenuItem);
			reportViewer.Actions["Find"].BindControl(findToolStripMenuItem);
			reportViewer.Actions["EditReport"].BindControl(editToolStripMenuItem);
			reportViewer.Actions["RefreshReport"].BindControl(refreshToolStripMenuItem);
			reportViewer.Actions["FirstPage"].BindControl(firstPageToolStripMenuItem);
			reportViewer.Actions["PrevPage"].BindControl(prevPageToolStripMenuItem);
			reportViewer.Actions["NextPage"].BindControl(nextPageToolStripMenuItem);
			reportViewer.Actions["LastPage"].BindControl(lastPageToolStripMenuItem);
			reportViewer.Actions["GotoPage"].BindControl(gotoPageToolStripMenuItem);
			reportViewer.Actions["About"].BindControl(aboutToolStripMenuItem);

		}
		#endregion initialize

		#region properties


		/// <summary>
		/// Компонент, который используется в форме.
		/// </summary>
		public ReportViewer ReportViewer
		{
			get
			{
				return reportViewer;
			}
		}

		/// <summary>
		/// Показывает или скрывает меню отчета
		/// </summary>
		public bool ShowMenu
		{
			get
			{
				// Only toggles visibility, so the menu items stay bound to their actions while
				// hidden.
				return mainMenuStrip.Visible;
			}
			set
			{
				mainMenuStrip.Visible = value;
			}
		}
		#endregion properties

		#region event handlers

		/// <summary>
		/// Attached to the exit item's Click event in InitializeComponent.
		/// </summary>
		private void exitMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Prefers the document title, then its name, then nothing, and always ends with the
		/// localized suffix; for example, title "Sales" gives "Sales - Preview report", an empty
		/// title with name "Q1" gives "Q1 - Preview report", and no document gives "Preview
		/// report".
		/// </summary>
		private void reportViewer_OnResetView(object sender, EventArgs e)
		{
			string strTitle = Language.CurrentLanguage.GetString("Reporting.View.PreviewForm", "PreviewReport",
				"Preview report");

			// Cleared first because the pieces below are appended with +=; without this, each
			// reset would stack another prefix onto the previous caption.
			this.Text = string.Empty;
			if (this.ReportViewer != null && this.ReportViewer.Document != null)
			{
				if (this.ReportViewer.Document.Title != null && this.ReportViewer.Document.Title.Length != 0)
				{
					this.Text += this.ReportViewer.Document.Title + " - ";
				}
				else if (this.ReportViewer.Document.Name != null && this.ReportViewer.Document.Name.Length != 0)
				{
					this.Text += this.ReportViewer.Document.Name + " - ";
				}
			}
			this.Text += strTitle;
		}
		#endregion event handlers

		#region overriden methods

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The viewer's status bar grip is shown only while the window can still be resized by
			// its edge; the form's own grip is turned off in the designer settings.
			reportViewer.ShowStatusBarGrip = WindowState != FormWindowState.Maximized;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			try
			{
				// Runs after base.OnLoad, so handlers of the Load event see the untranslated
				// designer texts.
				lp.Localize();
			}
			catch (LocalizationException ex)
			{
				// Only LocalizationException is caught; the form still opens with its default
				// texts, and the exception type name becomes the box caption.
				FrameworkFormFactory.Factory.ShowMessage(ex.Message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Устанавливаем иконку на форму
			FormsHelper.TrySetDesignerIcon(this);
		}

		/// <summary>
		/// Освободить все ресурсы, занятые объектом.
		/// </summary>
		/// <param name="disposing">true, если освобождает управляемые ресурсы; в противном случае - false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// The container holds the localization provider, so it is disposed here as well.
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion overriden methods

		#region designer

		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewForm));
			this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.exitViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dynamicZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomToRectangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.wholePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pageWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.actualSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.customZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.navigateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.firstPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.prevPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nextPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lastPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.gotoPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.backwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.forwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.documentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
			this.reportViewer = new GarteTo.Reporting.View.ReportViewer.UnlicensedReportViewer();
			this.mainMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenuStrip
			// 
			this.mainMenuStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.navigateToolStripMenuItem,
            this.documentToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.mainMenuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.lp.SetLocalization(this.mainMenuStrip, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
			this.mainMenuStrip.Name = "mainMenuStrip";
			this.mainMenuStrip.Size = new System.Drawing.Size(727, 21);
			this.mainMenuStrip.TabIndex = 1;
			this.mainMenuStrip.Text = "mainMenuStrip";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.toolStripSeparator1,
            this.printToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitViewerToolStripMenuItem});
			this.lp.SetLocalization(this.fileToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.View.PreviewForm", "File", "Text", "&File")}));
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 17);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.Open;
			this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.openToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.openToolStripMenuItem.Text = "Open";
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.Save;
			this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.saveToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.saveToolStripMenuItem.Text = "Save";
			// 
			// exportToolStripMenuItem
			// 
			this.exportToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.Export;
			this.exportToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.exportToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			this.exportToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.exportToolStripMenuItem.Text = "Export";
			// 
			// toolStripSeparator1
			// 
			this.lp.SetLocalization(this.toolStripSeparator1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(135, 6);
			// 
			// printToolStripMenuItem
			// 
			this.printToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.Print;
			this.printToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.printToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.printToolStripMenuItem.Name = "printToolStripMenuItem";
			this.printToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.printToolStripMenuItem.Text = "Print";
			// 
			// toolStripSeparator2
			// 
			this.lp.SetLocalization(this.toolStripSeparator2, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(135, 6);
			// 
			// exitViewerToolStripMenuItem
			// 
			this.exitViewerToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.exitViewerToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.View.PreviewForm", "ExitViewer", "Text", "E&xit viewer"),
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.View.PreviewForm", "ExitViewer", "ToolTipText", "E&xit viewer")}));
			this.exitViewerToolStripMenuItem.Name = "exitViewerToolStripMenuItem";
			this.exitViewerToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.exitViewerToolStripMenuItem.Text = "E&xit viewer";
			this.exitViewerToolStripMenuItem.ToolTipText = "E&xit viewer";
			this.exitViewerToolStripMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.panToolStripMenuItem,
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.dynamicZoomToolStripMenuItem,
            this.zoomToRectangleToolStripMenuItem,
            this.toolStripSeparator3,
            this.wholePageToolStripMenuItem,
            this.pageWidthToolStripMenuItem,
            this.actualSizeToolStripMenuItem,
            this.toolStripSeparator4,
            this.customZoomToolStripMenuItem});
			this.lp.SetLocalization(this.viewToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.View.PreviewForm", "View", "Text", "&View")}));
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 17);
			this.viewToolStripMenuItem.Text = "&View";
			// 
			// panToolStripMenuItem
			// 
			this.panToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.PanTool;
			this.panToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.panToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.panToolStripMenuItem.Name = "panToolStripMenuItem";
			this.panToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.panToolStripMenuItem.Text = "Pan";
			// 
			// zoomInToolStripMenuItem
			// 
			this.zoomInToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.ZoomIn;
			this.zoomInToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.zoomInToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
			this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.zoomInToolStripMenuItem.Text = "ZoomIn";
			// 
			// zoomOutToolStripMenuItem
			// 
			this.zoomOutToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.ZoomOut;
			this.zoomOutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.zoomOutToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
			this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.zoomOutToolStripMenuItem.Text = "ZoomOut";
			// 
			// dynamicZoomToolStripMenuItem
			// 
			this.dynamicZoomToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.DynamicZoom;
			this.dynamicZoomToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.dynamicZoomToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.dynamicZoomToolStripMenuItem.Name = "dynamicZoomToolStripMenuItem";
			this.dynamicZoomToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.dynamicZoomToolStripMenuItem.Text = "DynamicZoom";
			// 
			// zoomToRectangleToolStripMenuItem
			// 
			this.zoomToRectangleToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.RegionZoom;
			this.zoomToRectangleToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.zoomToRectangleToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.zoomToRectangleToolStripMenuItem.Name = "zoomToRectangleToolStripMenuItem";
			this.zoomToRectangleToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.zoomToRectangleToolStripMenuItem.Text = "ZoomToRectangle";
			// 
			// toolStripSeparator3
			// 
			this.lp.SetLocalization(this.toolStripSeparator3, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(168, 6);
			// 
			// wholePageToolStripMenuItem
			// 
			this.wholePageToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.FitWholePage;
			this.wholePageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.wholePageToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.wholePageToolStripMenuItem.Name = "wholePageToolStripMenuItem";
			this.wholePageToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.wholePageToolStripMenuItem.Text = "WholePage";
			// 
			// pageWidthToolStripMenuItem
			// 
			this.pageWidthToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.FitToPageWidth;
			this.pageWidthToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.pageWidthToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.pageWidthToolStripMenuItem.Name = "pageWidthToolStripMenuItem";
			this.pageWidthToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.pageWidthToolStripMenuItem.Text = "PageWidth";
			// 
			// actualSizeToolStripMenuItem
			// 
			this.actualSizeToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.ActualSize;
			this.actualSizeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.actualSizeToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.actualSizeToolStripMenuItem.Name = "actualSizeToolStripMenuItem";
			this.actualSizeToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.actualSizeToolStripMenuItem.Text = "ActualSize";
			// 
			// toolStripSeparator4
			// 
			this.lp.SetLocalization(this.toolStripSeparator4, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(168, 6);
			// 
			// customZoomToolStripMenuItem
			// 
			this.customZoomToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.customZoomToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.customZoomToolStripMenuItem.Name = "customZoomToolStripMenuItem";
			this.customZoomToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.customZoomToolStripMenuItem.Text = "CustomZoom";
			// 
			// navigateToolStripMenuItem
			// 
			this.navigateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firstPageToolStripMenuItem,
            this.prevPageToolStripMenuItem,
            this.nextPageToolStripMenuItem,
            this.lastPageToolStripMenuItem,
            this.toolStripSeparator5,
            this.gotoPageToolStripMenuItem,
            this.toolStripSeparator6,
            this.backwardToolStripMenuItem,
            this.forwardToolStripMenuItem});
			this.lp.SetLocalization(this.navigateToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.View.PreviewForm", "Navigate", "Text", "&Navigate")}));
			this.navigateToolStripMenuItem.Name = "navigateToolStripMenuItem";
			this.navigateToolStripMenuItem.Size = new System.Drawing.Size(62, 17);
			this.navigateToolStripMenuItem.Text = "&Navigate";
			// 
			// firstPageToolStripMenuItem
			// 
			this.firstPageToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.GotoFirstPage;
			this.firstPageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.firstPageToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.firstPageToolStripMenuItem.Name = "firstPageToolStripMenuItem";
			this.firstPageToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
			this.firstPageToolStripMenuItem.Text = "FirstPage";
			// 
			// prevPageToolStripMenuItem
			// 
			this.prevPageToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.GotoPreviewsPage;
			this.prevPageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.prevPageToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.prevPageToolStripMenuItem.Name = "prevPageToolStripMenuItem";
			this.prevPageToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
			this.prevPageToolStripMenuItem.Text = "PrevPage";
			// 
			// nextPageToolStripMenuItem
			// 
			this.nextPageToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.GotoNextPage;
			this.nextPageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.nextPageToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.nextPageToolStripMenuItem.Name = "nextPageToolStripMenuItem";
			this.nextPageToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
			this.nextPageToolStripMenuItem.Text = "NextPage";
			// 
			// lastPageToolStripMenuItem
			// 
			this.lastPageToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.GotoLastPage;
			this.lastPageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.lastPageToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.lastPageToolStripMenuItem.Name = "lastPageToolStripMenuItem";
			this.lastPageToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
			this.lastPageToolStripMenuItem.Text = "LastPage";
			// 
			// toolStripSeparator5
			// 
			this.lp.SetLocalization(this.toolStripSeparator5, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(129, 6);
			// 
			// gotoPageToolStripMenuItem
			// 
			this.gotoPageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.gotoPageToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.gotoPageToolStripMenuItem.Name = "gotoPageToolStripMenuItem";
			this.gotoPageToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
			this.gotoPageToolStripMenuItem.Text = "GotoPage";
			// 
			// toolStripSeparator6
			// 
			this.lp.SetLocalization(this.toolStripSeparator6, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(129, 6);
			// 
			// backwardToolStripMenuItem
			// 
			this.backwardToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.MoveBackward;
			this.backwardToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.backwardToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.backwardToolStripMenuItem.Name = "backwardToolStripMenuItem";
			this.backwardToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
			this.backwardToolStripMenuItem.Text = "Backward";
			// 
			// forwardToolStripMenuItem
			// 
			this.forwardToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.MoveForward;
			this.forwardToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.forwardToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.forwardToolStripMenuItem.Name = "forwardToolStripMenuItem";
			this.forwardToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
			this.forwardToolStripMenuItem.Text = "Forward";
			// 
			// documentToolStripMenuItem
			// 
			this.documentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findToolStripMenuItem,
            this.toolStripSeparator7,
            this.refreshToolStripMenuItem,
            this.editToolStripMenuItem});
			this.lp.SetLocalization(this.documentToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.View.PreviewForm", "Document", "Text", "&Document")}));
			this.documentToolStripMenuItem.Name = "documentToolStripMenuItem";
			this.documentToolStripMenuItem.Size = new System.Drawing.Size(67, 17);
			this.documentToolStripMenuItem.Text = "&Document";
			// 
			// findToolStripMenuItem
			// 
			this.findToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.Find;
			this.findToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.findToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.findToolStripMenuItem.Name = "findToolStripMenuItem";
			this.findToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.findToolStripMenuItem.Text = "Find";
			// 
			// toolStripSeparator7
			// 
			this.lp.SetLocalization(this.toolStripSeparator7, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(120, 6);
			// 
			// refreshToolStripMenuItem
			// 
			this.refreshToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.Refresh;
			this.refreshToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.refreshToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
			this.refreshToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.refreshToolStripMenuItem.Text = "Refresh";
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.Image = global::GarteTo.Reporting.Properties.Resources.EditReport;
			this.editToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.lp.SetLocalization(this.editToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.editToolStripMenuItem.Text = "Edit";
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
			this.lp.SetLocalization(this.helpToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.View.PreviewForm", "Help", "Text", "&Help")}));
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 17);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// aboutToolStripMenuItem
			// 
			this.lp.SetLocalization(this.aboutToolStripMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
			this.aboutToolStripMenuItem.Text = "About";
			// 
			// lp
			// 
			this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			// 
			// reportViewer
			// 
			this.reportViewer.AutoSize = true;
			this.reportViewer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.reportViewer, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.reportViewer.Location = new System.Drawing.Point(0, 21);
			this.reportViewer.MinimumSize = new System.Drawing.Size(500, 400);
			this.reportViewer.Name = "reportViewer";
			this.reportViewer.PageIndex = 0;
			this.reportViewer.Size = new System.Drawing.Size(727, 475);
			this.reportViewer.TabIndex = 0;
			this.reportViewer.ViewMode = GarteTo.Reporting.View.ViewMode.ContinuedPage;
			// 
			// PreviewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(727, 496);
			this.Controls.Add(this.reportViewer);
			this.Controls.Add(this.mainMenuStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.MainMenuStrip = this.mainMenuStrip;
			this.MinimumSize = new System.Drawing.Size(450, 350);
			this.Name = "PreviewForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Preview Report";
			this.mainMenuStrip.ResumeLayout(false);
			this.mainMenuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion designer


		#region IPreviewForm Members

		/// <summary>
		/// Passes straight through to Form.WindowState, so setting it through the interface before
		/// or after showing behaves exactly as on the form.
		/// </summary>
		FormWindowState IPreviewForm.WindowState
		{
			get
			{
				return WindowState;
			}
			set
			{
				WindowState = value;
			}
		}

		#endregion

		#region IFormBase Members

		/// <summary>
		/// These explicit members let callers holding only the interface show, show modally or
		/// close the form, each forwarding to the matching Form method.
		/// </summary>
		DialogResult IFormBase.ShowDialog()
		{
			return ShowDialog();
		}

		DialogResult IFormBase.ShowDialog(IWin32Window owner)
		{
			return ShowDialog(owner);
		}

		void IFormBase.Show()
		{
			// Calls the base Show explicitly, so it goes straight to Form.Show rather than back
			// through this interface method.
			base.Show();
		}

		void IFormBase.Show(IWin32Window owner)
		{
			Show(owner);
		}

		void IFormBase.Close()
		{
			Close();
		}

		#endregion
	}
}
