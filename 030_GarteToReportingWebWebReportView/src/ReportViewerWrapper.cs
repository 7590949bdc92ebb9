/*
 * Hosts a report viewer that fills the control and shows a report read from a URL, through a
 * report slot that is also the manager's only report. The export filters, manager and slot belong
 * to the components container, so disposing it releases them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using GarteTo.Reporting.Components;
using GarteTo.Reporting.View;
using GarteTo.Reporting.Export.Pdf;
using GarteTo.Reporting.Export.Html;

namespace GarteTo.Reporting.Web.WebReportViewer {
	// ReportViewer for WebReportViewer sample.
	[ToolboxItem(false)]
	public class ReportViewerWrapper : UserControl
	{
		#region Fields
		private ReportViewer reportViewer1;
		private PdfExportFilter pdfExportFilter1;
		private HtmlExportFilter htmlExportFilter1;
		private ReportManager reportManager;
		/// <summary>
		/// Shared as the viewer's source and the manager's report; DocumentUrl writes its address.
		/// </summary>
		private UrlReportSlot urlReportSlot;
		private IContainer components;
		#endregion //Fields

		#region Constructors

		// Initializes a new instance of the <see cref="ReportViewerWrapper"/> class.
		public ReportViewerWrapper()
		{
			this.InitializeComponent();
		}
		#endregion //Constructors

		#region Methods
		// Disposes resources.
		protected override void Dispose(System.Boolean disposing)
		{
			// Only on explicit disposal, since the container owns managed components.
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.reportViewer1 = new GarteTo.Reporting.View.ReportViewer();
			this.pdfExportFilter1 = new GarteTo.Reporting.Export.Pdf.PdfExportFilter(this.components);
			this.htmlExportFilter1 = new GarteTo.Reporting.Export.Html.HtmlExportFilter(this.components);
			this.reportManager = new GarteTo.Reporting.Components.ReportManager(this.components);
			this.urlReportSlot = new GarteTo.Reporting.Components.UrlReportSlot(this.components);
			this.SuspendLayout();
			// 
			// reportViewer1
			// 
			this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportViewer1.Location = new System.Drawing.Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.PageIndex = 0;
			this.reportViewer1.ShowRefresh = false;
			this.reportViewer1.Size = new System.Drawing.Size(552, 416);
			this.reportViewer1.Source = this.urlReportSlot;
			this.reportViewer1.TabIndex = 0;
			this.reportViewer1.ViewMode = GarteTo.Reporting.View.ViewMode.ContinuedPage;
			// 
			// pdfExportFilter1
			// 
			this.pdfExportFilter1.EmbedFonts = true;
			this.pdfExportFilter1.EmbedPrivateCharacters = true;
			this.pdfExportFilter1.ImageQuality = 75;
			this.pdfExportFilter1.ImageResolution = 96;
			this.pdfExportFilter1.KeepOriginalImageResolutionAndQuality = true;
			// 
			// htmlExportFilter1
			// 
			this.htmlExportFilter1.ExportMode = GarteTo.Reporting.Export.Html.ExportMode.SingleFile;
			// 
			// reportManager
			// 
			this.reportManager.DataSources = new GarteTo.Reporting.Components.ObjectPointerCollection(new string[0], new object[0]);
			this.reportManager.OwnerForm = null;
			this.reportManager.Reports.AddRange(new GarteTo.Reporting.Components.ReportSlot[] {
																this.urlReportSlot});
			// 
			// urlReportSlot
			// 
			this.urlReportSlot.ReportName = "Template";
			this.urlReportSlot.Url = "";
			// 
			// ReportViewerWrapper
			// 
			this.Controls.Add(this.reportViewer1);
			this.Name = "ReportViewerWrapper";
			this.Size = new System.Drawing.Size(552, 416);
			this.ResumeLayout(false);

		}
		#endregion //Methods

		#region Properties

		// Gets or sets URL to report source file.
		public string DocumentUrl
		{
			get { return this.urlReportSlot.Url; }
			set
			{
				// A null or empty address is still stored, but no preparation runs.
				this.urlReportSlot.Url = value;
				// The refresh button is hidden, so the report is rendered when its address is set.
				if (!string.IsNullOrEmpty(value))
					this.urlReportSlot.Prepare();
			}
		}
		#endregion //Properties
	}
}
