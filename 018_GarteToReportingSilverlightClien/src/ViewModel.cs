using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Browser;
using GarteTo.Reporting.Silverlight.Client.ReportService;
using GarteTo.Reporting.Silverlight.Client.Utils;
using System.Windows.Resources;
using Path = System.IO.Path;
using GarteTo.Reporting.Silverlight.Client.Localization;

namespace GarteTo.Reporting.Silverlight.Client
{
	/// <summary>
	/// Abstract base for view modes. MaxZoom and MinZoom are not applied by the helpers here, so
	/// ChangeZoom overrides receive the raw scale.
	/// </summary>
	public abstract class ViewModel
	{
		public const double MaxZoom = 10.0;
		public const double MinZoom = 0.1;

		private readonly ViewManager viewManager;

		public ViewManager ViewManager
		{
			get { return viewManager; }
		}

		protected ViewModel(ViewManager viewManager)
		{
			this.viewManager = viewManager;
		}

		public IView View
		{
			get { return ViewManager.View; }
		}

		public abstract int PageNumber { get; set; }
		public abstract Zoom Zoom { get; set; }

		public abstract void PanView(Point point);

		public void ChangeZoom(double scale, bool useAnimation)
		{
			// Zooms about the center of the view's client area.
			ChangeZoom(ViewManager.View.ClientSize.GetCenter(), scale, useAnimation);
		}

		public abstract void ChangeZoom(Point center, double scale, bool useAnimation);

		public void ZoomIn(Point center, bool useAnimation)
		{
			// The steps multiply the scale, so one zoom in and one zoom out do not cancel: 1.0
			// becomes 1.1, then 0.99.
			ChangeZoom(center, Zoom.Scale * 1.1, useAnimation);
		}

		public void ZoomOut(Point center, bool useAnimation)
		{
			ChangeZoom(center, Zoom.Scale * 0.9, useAnimation);
		}

		public void ZoomIn(bool useAnimation)
		{
			ZoomIn(View.ClientSize.GetCenter(), useAnimation);
		}

		public void ZoomOut(bool useAnimation)
		{
			ZoomOut(View.ClientSize.GetCenter(), useAnimation);
		}

		public abstract void ChangeZoom(ZoomMode mode, bool useAnimation);
		public abstract void ZoomWindow(Rect rect, bool useAnimation);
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
		public abstract void MouseWheel(double delta);
		protected internal abstract void UpdateContent(ViewModel prevViewModel, bool useAnimation);
		public abstract void EnsureVisible(ReportRegion region, bool alignTop);

		public void EnsureVisible(ReportRegion region)
		{
			// Defaults to alignTop false.
			EnsureVisible(region, false);
		}

		public abstract ViewModel Clone();

		protected Size ClientSize
		{
			// Goes through ViewManager.View, so the view must exist before layout code asks for
			// the size.
			get { return ViewManager.View.ClientSize; }
		}

		/// <summary>
		/// Gets a value indicating whether each scroll bar is active.
		/// </summary>
		public abstract bool HScrollBarActive { get; }

		/// <summary>
		/// Gets the maximum value of the horizontal scrollBar.
		/// </summary>
		public abstract double HScrollBarMaximum { get; }

		/// <summary>
		/// Gets the LargeChange value of the horizontal scrollBar.
		/// </summary>
		public abstract double HScrollBarLarge { get; }

		/// <summary>
		/// Gets the SmallChange value of the horizontal scrollBar.
		/// </summary>
		public abstract double HScrollBarSmall { get; }

		/// <summary>
		/// Gets the ViewPort value of the horizontal scrollBar.
		/// </summary>
		public abstract double HScrollBarViewPort { get; }

		/// <summary>
		/// Gets or sets the value of the horizontal scrollBar scroll position.
		/// </summary>
		public abstract double HScrollBarPosition
		{
			get;
			set;
		}

		/// <summary>
		/// Gets a value indicating whether each scroll bar is active.
		/// </summary>
		public abstract bool VScrollBarActive { get; }

		/// <summary>
		/// Gets the maximum value of the vertical scrollBar.
		/// </summary>
		public abstract double VScrollBarMaximum { get; }

		/// <summary>
		/// Gets the LargeChange value of the vertical scrollBar.
		/// </summary>
		public abstract double VScrollBarLarge { get; }

		/// <summary>
		/// Gets the SmallChange value of the vertical scrollBar.
		/// </summary>
		public abstract double VScrollBarSmall { get; }

		/// <summary>
		/// Gets or sets the value of the vertical scrollbar position.
		/// </summary>
		public abstract double VScrollBarPosition
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the ViewPort value of the vertical scrollBar.
		/// </summary>
		public abstract double VScrollBarViewPort { get; }

		/// <summary>
		/// Changes the background color of the page elements to highlight the current search result.
		/// </summary>
		public abstract void HightlightSearchResult();

		/// <summary>
		/// Scrolls the report and centers the specified region.
		/// </summary>
		/// <param name="region">The region that will be shown.</param>
		public abstract void ShowSearchResult(ReportRegion region);

		/// <summary>
		/// Resets highlighting of the search results.
		/// </summary>
		public abstract void ResetSearchResult();
		
		public void AssignParameters(ViewModel previousModel)
		{
			// Only the page number and zoom carry over from the previous model, in that order.
			// Scroll positions are not copied.
			PageNumber = previousModel.PageNumber;
			Zoom = previousModel.Zoom;
		}
	}
}
