/*
 * Defines the abstract contract for a report view model: page number, zoom, panning, page
 * navigation, scroll bars and search highlighting. It holds the ViewManager and reads the view and
 * its client size through it on each access. The zoom-in, zoom-out and centred-zoom helpers are
 * built on the abstract ChangeZoom. Clone, AssignParameters and UpdateContent let one model take
 * over the page and zoom of the previous one.
 */
using System.Windows;
using GarteTo.Reporting.WPF.Managing;
using GarteTo.Reporting.WPF.Model;
using GarteTo.Reporting.WPF.Utils;

namespace GarteTo.Reporting.WPF
{
	internal abstract class ViewModel
	{
		/// <summary>
		/// Set once in the constructor. View and ClientSize read through it each time, so they
		/// follow the manager's current view.
		/// </summary>
		private readonly ViewManager viewManager;

		protected ViewModel(ViewManager viewManager)
		{
			this.viewManager = viewManager;
		}

		public const double MaxZoom = 10;
		public const double MinZoom = 0.1;

		public ViewManager ViewManager
		{
			get { return viewManager; }
		}

		public IView View
		{
			get { return ViewManager.View; }
		}

		public abstract int PageNumber { get; set; }

		public abstract Zoom Zoom { get; set; }

		#region Public Pan/Zoom methods

		public abstract void PanView(Point point);

		public abstract void ChangeZoom(Point center, double scale, bool useAnimation);

		/// <summary>
		/// Uses the client area's centre as the fixed point.
		/// </summary>
		public void ChangeZoom(double scale, bool useAnimation)
		{
			ChangeZoom(ClientSize.GetCenter(), scale, useAnimation);
		}

		public abstract void ChangeZoom(ZoomMode mode, bool useAnimation);

		public void ZoomIn(Point center, bool useAnimation)
		{
			// Multiplies the current scale by 1.1; ZoomOut uses 0.9. From 1.0, zooming in gives
			// 1.1, and zooming out from there gives 0.99, not 1.0.
			ChangeZoom(center, Zoom.Scale * 1.1, useAnimation);
		}

		public void ZoomOut(Point center, bool useAnimation)
		{
			ChangeZoom(center, Zoom.Scale * 0.9, useAnimation);
		}

		public void ZoomIn(bool useAnimation)
		{
			ZoomIn(ClientSize.GetCenter(), useAnimation);
		}

		public void ZoomOut(bool useAnimation)
		{
			ZoomOut(ClientSize.GetCenter(), useAnimation);
		}

		public abstract void ZoomWindow(Rect rect, bool useAnimation);

		#endregion

		#region Public Navigation methods

		public abstract bool CanGoToPrevPage { get; }
		public abstract bool CanGoToNextPage { get; }

		public abstract void GoToLastPage();
		public abstract void GoToFirstPage();
		public abstract void GoToNextPage();
		public abstract void GoToPrevPage();
		public abstract void PageDown();
		public abstract void PageUp();
		public abstract void PageHome();
		public abstract void PageEnd();
		public abstract void DocumentHome();
		public abstract void DocumentEnd();

		#endregion

		#region UI Events

		public abstract void MouseWheel(double delta);

		#endregion

		#region Internals

		/// <summary>
		/// Read live from the view, so it reflects the current size rather than a cached one.
		/// </summary>
		protected Size ClientSize
		{
			get { return ViewManager.View.ClientSize; }
		}

		/// <summary>
		/// Receives the previous model so an implementation can carry state across the switch.
		/// </summary>
		protected internal abstract void UpdateContent(ViewModel prevViewModel, bool useAnimation);

		public void EnsureVisible(ReportRegion region)
		{
			// Default call does not align the region to the top.
			EnsureVisible(region, false);
		}

		public abstract void EnsureVisible(ReportRegion region, bool alignTop);
		public abstract ViewModel Clone();

		public void AssignParameters(ViewModel previousModel)
		{
			// Copies go through the abstract setters, so each derived model's own handling of page
			// and zoom runs.
			PageNumber = previousModel.PageNumber;
			Zoom = previousModel.Zoom;
		}

		#endregion

		#region ScrollBar

		public abstract bool HScrollBarActive { get; }
		public abstract double HScrollBarMaximum { get; }
		public abstract double HScrollBarLarge { get; }
		public abstract double HScrollBarSmall { get; }
		public abstract double HScrollBarViewPort { get; }
		public abstract double HScrollBarPosition { get; set; }
		public abstract bool VScrollBarActive { get; }
		public abstract double VScrollBarMaximum { get; }
		public abstract double VScrollBarLarge { get; }
		public abstract double VScrollBarSmall { get; }

		public abstract double VScrollBarPosition { get; set; }

		public abstract double VScrollBarViewPort { get; }

		#endregion

		#region Search

		public abstract void HightlightSearchResult();

		public abstract void ShowSearchResult(ReportRegion region);

		public abstract void ResetSearchResult();

		#endregion

		#region Feature Enable/Disable

        /// <summary>
        /// Base models never disable tools; derived ones may override.
        /// </summary>
        public virtual bool ToolsShoudBeDisabled() 
		{
			return false;
		}

		#endregion

		#region Progress

		/// <summary>
		/// No-op by default; derived models may report progress.
		/// </summary>
		public virtual void UpdateProgress(string state, string subState)
		{
			
		}

        #endregion
    }
}
