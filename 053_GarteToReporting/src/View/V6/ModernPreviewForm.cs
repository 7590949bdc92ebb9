/*
 * A Krypton-styled preview window that hosts a report viewer with a menu strip and puts a zoom
 * slider in the viewer's status bar in place of the built-in zoom control. The slider and the
 * viewer stay in step both ways. Moving the slider sets the viewer zoom, and each report-area
 * invalidation writes the viewer scale back to the slider as a percentage. Every view reset
 * rebuilds the caption from the document. Both constructors run InitializeComponent before
 * Initialize, because Initialize uses the viewer created there. Only the public path calls
 * DoValidateLicense.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.View.V6
{
	public class ModernPreviewForm : KryptonForm, IPreviewForm
	{
		#region Fields

		private IContainer components;
		private ReportViewer.UnlicensedReportViewer reportViewer;
		private ReportViewerMenu reportViewerMenu;

		/// <summary>
		/// The built-in zoom control is hidden before the slider is added, so the status bar shows
		/// only one zoom control.
		/// </summary>
		private void Initialize()
		{
			reportViewer.HideControl(ReportViewerControls.Zoom);
			InsertSliderControl();

			reportViewer.InvalidatingReportArea += reportViewer_InvalidatingReportArea;

			reportViewer.Viewer.OnResetView += Viewer_OnResetView;

			reportViewer.HideControl(ReportViewerControls.PreviewInWindow);

			Load += ModernPreviewForm_Load;
		}

		private void Viewer_OnResetView(object sender, EventArgs e)
		{
			UpdateCaption();
		}

		// ZoomSlider
		private GarteTo.Reporting.Designer.RibbonUI.Controls.ZoomSliderBase _zoomSlider =
			new GarteTo.Reporting.Designer.RibbonUI.Controls.ZoomSliderBase();

		#endregion

		public ModernPreviewForm()
		{
			InitializeComponent();

			Initialize();

			// Only the public constructor chain validates the license; the private constructor
			// skips this call.
			reportViewer.DoValidateLicense();
		}

		/// <summary>
		/// reportSlot must not be null, because its Document is read. Without a document the
		/// caption keeps the designer text "ModernPreviewForm".
		/// </summary>
		public ModernPreviewForm(Components.IReportSource reportSlot) : this()
		{
			reportViewer.Source = reportSlot;

			if (reportSlot.Document != null)
			{
				Text = reportSlot.Document.Name;
			}
		}

		/// <summary>
		/// Repeats the public setup but skips license validation, and sets the caption to "Empty"
		/// when there is no document. It is reached only through CreateUnlicensePreviewForm.
		/// </summary>
		private ModernPreviewForm(Type type, Components.IReportSource reportSlot)
		{
			InitializeComponent();

			Initialize();

			reportViewer.Source = reportSlot;

			if (reportSlot.Document != null)
			{
				Text = reportSlot.Document.Name;
			}

			else
			{
				Text = "Empty";

			}
		}

		internal static IPreviewForm CreateUnlicensePreviewForm(Components.IReportSource report)
		{
			return new ModernPreviewForm(typeof(ModernPreviewForm), report);
		}

		private void ModernPreviewForm_Load(object sender, EventArgs e)
		{
			FormsHelper.TrySetDesignerIcon(this);
		}

		private void reportViewer_InvalidatingReportArea(object sender, EventArgs e)
		{
			// The slider is disabled when no document is loaded, so it cannot change the zoom of
			// an empty viewer.
			_zoomSlider.Enabled = !(reportViewer.Document == null);
			// Scale is a fraction, and the slider works in percent. For example, a scale of 1.25
			// becomes 125.
			_zoomSlider.Zoom = (int)Math.Round(reportViewer.Zoom.Scale*100);
		}

		private void InsertSliderControl()
		{
			var zoomSliderHost = new ToolStripControlHost(_zoomSlider);
			reportViewer.AddControlToStatusBar(zoomSliderHost);
			_zoomSlider.ZoomChanged += _zoomSlider_ZoomChanged;
		}

		private void _zoomSlider_ZoomChanged(object sender, EventArgs e)
		{
			// This is the reverse of the percent conversion: a slider value of 150 becomes a Zoom
			// of 1.5f.
			reportViewer.Zoom = new Zoom(_zoomSlider.Zoom / 100.0f);
		}

		/// <summary>
		/// InitializeComponent subscribes this handler before Initialize adds
		/// ModernPreviewForm_Load, so the menu is built from the viewer actions before the icon is
		/// set.
		/// </summary>
		private void PreviewForm_Load(object sender, EventArgs e)
		{
			reportViewerMenu.InitMenu(reportViewer.Actions);
		}

		/// <summary>
		/// Title is preferred over Name, and empty strings are skipped. A title "Sales" gives
		/// "Sales - Preview report"; with no document the caption is just the localized text.
		/// </summary>
		private void UpdateCaption()
		{
			string name = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.View.PreviewForm", "PreviewReport", "Preview report");

			Text = string.Empty;

			if (reportViewer != null && reportViewer.Document != null)
			{
				if (reportViewer.Document.Title != null && reportViewer.Document.Title.Length != 0)
				{
					Text += reportViewer.Document.Title + " - ";
				}
				else if (reportViewer.Document.Name != null && reportViewer.Document.Name.Length != 0)
				{
					Text += reportViewer.Document.Name + " - ";
				}
			}

			Text += name;
		}

		/// <summary>
		/// Exposes the inner Viewer, not the UnlicensedReportViewer wrapper control.
		/// </summary>
		public ReportViewer ReportViewer
		{
			get { return reportViewer.Viewer; }
		}

		public bool ShowMenu
		{
			get { return reportViewerMenu.Visible; }

			set { reportViewerMenu.Visible = value; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ModernPreviewForm));
			this.reportViewer = new ReportViewer.UnlicensedReportViewer();
			this.reportViewerMenu = new ReportViewerMenu();
			this.SuspendLayout();
			// 
			// reportViewer
			// 
			this.reportViewer.Dock = DockStyle.Fill;
			this.reportViewer.Location = new System.Drawing.Point(0, 24);
			this.reportViewer.Name = "reportViewer";
			this.reportViewer.PageIndex = 0;
			this.reportViewer.Size = new System.Drawing.Size(868, 571);
			this.reportViewer.TabIndex = 0;
			this.reportViewer.ViewMode = ViewMode.ContinuedPage;
			// 
			// reportViewerMenu
			// 
			this.reportViewerMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.reportViewerMenu.Location = new System.Drawing.Point(0, 0);
			this.reportViewerMenu.Name = "reportViewerMenu";
			this.reportViewerMenu.Size = new System.Drawing.Size(868, 24);
			this.reportViewerMenu.TabIndex = 0;
			this.reportViewerMenu.Text = "reportViewerMenu1";
			// 
			// ModernPreviewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(868, 595);
			this.Controls.Add(this.reportViewer);
			this.Controls.Add(this.reportViewerMenu);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MainMenuStrip = this.reportViewerMenu;
			this.Name = "ModernPreviewForm";
			this.Text = "ModernPreviewForm";
			this.Load += new EventHandler(this.PreviewForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region IFormBase Members

		/// <summary>
		/// The explicit interface members below only forward to the inherited Form members.
		/// </summary>
		FormWindowState IPreviewForm.WindowState
		{
			get { return WindowState; }

			set { WindowState = value; }
		}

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
			Show();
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
