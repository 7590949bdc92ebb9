/*
 * A plain WinForms preview window that hosts a report viewer below a menu strip. The public
 * constructors validate the license. The private constructor, reached through
 * CreateUnlicensePreviewForm, does not. Every view reset rebuilds the caption from the document.
 * On Load the window icon is set first, and then the menu is filled from the viewer's actions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.View;

namespace GarteTo.Reporting.View.V6
{
	public class PreviewForm : Form, IPreviewForm
	{
		private IContainer components;
		private ReportViewer.UnlicensedReportViewer reportViewer;
		private ReportViewerMenu reportViewerMenu;

		#region Ctors
		/// <summary>
		/// Chaining to this() runs the full setup, including the license check, before Source is
		/// assigned. reportSlot must not be null.
		/// </summary>
		public PreviewForm(IReportSource reportSlot)
			: this()
		{
			reportViewer.Source = reportSlot;
			// With no document the caption keeps the designer text "PreviewForm" until the next
			// view reset.
			if (reportSlot.Document != null) Text = reportSlot.Document.Name;
		}

		public PreviewForm()
		{
			InitializeComponent();
			reportViewer.HideControl(ReportViewerControls.PreviewInWindow);
			reportViewer.DoValidateLicense();
			reportViewer.Viewer.OnResetView += Viewer_OnResetView;
		}

		/// <summary>
		/// Assigns Source before hiding the in-window preview control and never calls
		/// DoValidateLicense.
		/// </summary>
		private PreviewForm(Type type, IReportSource reportSlot)
		{
			InitializeComponent();
			reportViewer.Source = reportSlot;
			if (reportSlot.Document != null) Text = reportSlot.Document.Name;
			reportViewer.HideControl(ReportViewerControls.PreviewInWindow);
			reportViewer.Viewer.OnResetView += Viewer_OnResetView;
		}
		#endregion
		#region Load / Close
		private void PreviewForm_Load(object sender, EventArgs e)
		{
			FormsHelper.TrySetDesignerIcon(this);
			// The menu is built on Load rather than in a constructor, so it reflects the viewer
			// actions as they stand when the form first shows.
			reportViewerMenu.InitMenu(reportViewer.Actions);
		}
		#endregion
		/// <summary>
		/// Uses the same rule as the modern form. A non-empty Title wins, then a non-empty Name,
		/// and then " - " and the localized "Preview report" follow. For example, Name "Q3" with no
		/// title gives "Q3 - Preview report".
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

		#region Events
		private void Viewer_OnResetView(object sender, EventArgs e)
		{
			UpdateCaption();
		}
		#endregion
		#region IPreviewForm interface
		/// <summary>
		/// ReportViewer in this form
		/// </summary>
		public ReportViewer ReportViewer
		{
			// Returns the inner Viewer, the same object whose OnResetView drives the caption.
			get { return reportViewer.Viewer; }
		}

		/// <summary>
		/// Shows menu
		/// </summary>
		public bool ShowMenu
		{
			get { return reportViewerMenu.Visible; }
			set { reportViewerMenu.Visible = value; }
		}
		#endregion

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PreviewForm));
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
			this.reportViewer.Size = new System.Drawing.Size(684, 488);
			this.reportViewer.TabIndex = 0;
			this.reportViewer.ViewMode = ViewMode.ContinuedPage;
			// 
			// reportViewerMenu
			// 
			this.reportViewerMenu.Location = new System.Drawing.Point(0, 0);
			this.reportViewerMenu.Name = "reportViewerMenu";
			this.reportViewerMenu.Size = new System.Drawing.Size(684, 24);
			this.reportViewerMenu.TabIndex = 1;
			this.reportViewerMenu.Text = "reportViewerMenu1";
			// 
			// PreviewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(684, 512);
			this.Controls.Add(this.reportViewer);
			this.Controls.Add(this.reportViewerMenu);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MainMenuStrip = this.reportViewerMenu;
			this.MinimumSize = new System.Drawing.Size(550, 380);
			this.Name = "PreviewForm";
			this.Text = "PreviewForm";
			this.Load += new EventHandler(this.PreviewForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region ILicense implementation
		#region ILicensedPreviewForm Members

		/// <summary>
		/// The only way to reach the constructor that skips license validation.
		/// </summary>
		internal static IPreviewForm CreateUnlicensePreviewForm(Components.IReportSource report)
		{
			return new PreviewForm(typeof(PreviewForm), report);
		}

		#region IFormBase Members

		/// <summary>
		/// These explicit members forward straight to the inherited Form members, so callers using
		/// IPreviewForm get normal Form behavior.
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
		#endregion
		#endregion
	}
}
