using System;
using System.Windows;
using System.Windows.Controls;

#if SILVERLIGHT
using GarteTo.ReportingServices.Viewer.Client.Utils;
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client
#else
using GarteTo.ReportingServices.Viewer.WPF.Utils;
using GarteTo.ReportingServices.Viewer.Core;
// The WPF viewer keeps a hit's place on the page in ExtendedSearchResult.
using SearchResult = GarteTo.ReportingServices.Viewer.WPF.ExtendedSearchResult;

namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
	/// <summary>
	/// Base for a report view state. Concrete models hold page, zoom and scroll position, and the
	/// view manager swaps them through UpdateContent and Clone.
	/// </summary>
	public abstract class ViewModel
	{
		/// <summary>
		/// Bounds for the zoom scale. Nothing in this class clamps to them.
		/// </summary>
		public const double MaxZoom = 10.0;
		public const double MinZoom = 0.1;


		readonly ViewManager viewManager;

		public ViewManager ViewManager { get { return viewManager;  } }
		public IView View { get { return ViewManager.View; } }

		public abstract int PageNumber { get; set; }

		public abstract Zoom Zoom { get; set; }
		internal abstract ZoomMode ZoomMode { get; }
		public void ChangeZoom(double scale, bool useAnimation)
		{
			// Zooms around the middle of the visible client area.
			ChangeZoom(View.ClientSize.GetCenter(), scale, useAnimation);
		}
		public abstract void PanView(Point point);
		public abstract void ChangeZoom(Point center, double scale, bool useAnimation);
		public abstract void ChangeZoom(ZoomMode mode, bool useAnimation);
		public abstract void ZoomWindow(Rect rect, bool useAnimation);
		/// <summary>
		/// The zoom steps are not inverses: one step in and one out takes a scale of 1.0 to 1.1 and
		/// then 0.99. Neither step clamps to MinZoom or MaxZoom here.
		/// </summary>
		public void ZoomIn(Point center, bool useAnimation) { ChangeZoom(center, Zoom.Scale * 1.1, useAnimation); }
		public void ZoomOut(Point center, bool useAnimation) { ChangeZoom(center, Zoom.Scale * 0.9, useAnimation); }
		protected Size ClientSize { get { return ViewManager.View.ClientSize; } }
		public void ZoomIn(bool useAnimation) { ZoomIn(ClientSize.GetCenter(), useAnimation); }
		public void ZoomOut(bool useAnimation) { ZoomOut(ClientSize.GetCenter(), useAnimation); }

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

		
		/// <summary>
		/// Receives the model that was shown before, so an implementation can reuse or replace what
		/// the content layer holds.
		/// </summary>
		protected internal abstract void UpdateContent(ViewModel prevViewModel, bool useAnimation);

		public void EnsureVisible(ReportRegion region)
		{
			EnsureVisible(region, false);
		}
		public abstract void EnsureVisible(ReportRegion region, bool alignTop);

		/// <summary>
		/// Copies the page before the zoom. On a StaticViewModel both setters discard the value, so
		/// copying to or from one carries nothing.
		/// </summary>
		public void AssignParameters(ViewModel previousModel)
		{
			PageNumber = previousModel.PageNumber;
			Zoom = previousModel.Zoom;
		}

		public abstract void RestorePosition(Point point, int pageNum);
		public abstract Point RememberPosition();

		protected ViewModel(ViewManager viewManager)
		{
			this.viewManager = viewManager;
		}

		public abstract ViewModel Clone();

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

		public abstract  void HightlightSearchResult();
		public abstract void ShowSearchResult(ReportRegion region);
		public abstract void ResetSearchResult();

		public abstract bool MakeClientSideSearch(SearchResult oldSearchResult, SearchResult newSearchResult);
		public abstract bool MakeClientSearchDocumentMapLabel(string elementId, ref ReportRegion reportRegion);
		public abstract bool MakeClientSideSearchBookmark(string bookmarkLabel, ref ReportRegion reportRegion);

		public abstract void EnsureToggleItemVisible();
		public abstract ReportRegion MakeClientSideToggleItemSearch(string toggleItemId, ReportRegion toggleItemRegion);
	}
#if SILVERLIGHT

	/// <summary>
	/// Base for views without a report document. The page is always 0, the scale is always 1.0,
	/// navigation cannot move, and both scroll bars report inactive with position 0.
	/// </summary>
	abstract class StaticViewModel : ViewModel
	{
		protected StaticViewModel(ViewManager manager)
			: base(manager)
		{
		}


		public override int PageNumber { get { return 0; } set{} }
		/// <summary>
		/// Builds a new Zoom on every read, so two reads never return the same instance.
		/// </summary>
		public override Zoom Zoom { get { return new Zoom(1.0); } set{} }
		internal override ZoomMode ZoomMode { get { return ZoomMode.Scale; } }
		public override bool CanGoToNextPage { get { return false; } }
		public override bool CanGoToPrevPage { get { return false; } }

		public override void GoToFirstPage() { throw new NotImplementedException(); }
		public override void GoToNextPage() { throw new NotImplementedException(); }
		public override void GoToLastPage() { throw new NotImplementedException(); }
		public override void GoToPrevPage() { throw new NotImplementedException(); }
		public override void DocumentHome() {}
		public override void DocumentEnd() {}
		public override void PageDown() { }
		public override void PageUp() { }
		public override void PageEnd() { }
		public override void PageHome() { }

		/// <summary>
		/// The model holds no per-instance view state, so the same instance serves as its clone.
		/// </summary>
		public override ViewModel Clone()
		{
			return this;
		}

		public override void EnsureVisible(ReportRegion region, bool alignTop)
		{
			throw new NotImplementedException();
		}

		public override void RestorePosition(Point point, int pageNum)
		{
			throw new NotImplementedException();
		}

		public override Point RememberPosition()
		{
			throw new NotImplementedException();
		}

		public override void PanView(Point point)
		{}

		public override void ChangeZoom(Point center, double scale, bool useAnimation)
		{}

		public override void ChangeZoom(ZoomMode mode, bool useAnimation)
		{}

		public override void MouseWheel(double delta)
		{}

		public override void ZoomWindow(Rect rect, bool useAnimation)
		{}

		public override bool HScrollBarActive
		{
			get { return false; }
		}

		public override double HScrollBarLarge
		{
			get { return 100; }
		}

		public override double HScrollBarMaximum
		{
			get { return 1000; }
		}

		public override double HScrollBarSmall
		{
			get { return 10; }
		}

		public override double HScrollBarPosition
		{
			get { return 0; }
			set { }
		}

		public override double HScrollBarViewPort
		{
			get { return 1; }
		}

		public override bool VScrollBarActive
		{
			get { return false; }
		}

		public override double VScrollBarLarge
		{
			get { return 100; }
		}

		public override double VScrollBarMaximum
		{
			get { return 1000; }
		}

		public override double VScrollBarSmall
		{
			get { return 10; }
		}

		public override double VScrollBarPosition
		{
			get { return 0; }
			set { }
		}

		public override double VScrollBarViewPort
		{
			get { return 1; }
		}

		public override void HightlightSearchResult()
		{}

		public override void ShowSearchResult(ReportRegion region)
		{
			throw new NotImplementedException();
		}

		public override void ResetSearchResult()
		{
			throw new NotImplementedException();
		}

		public override bool MakeClientSideSearch(SearchResult oldSearchResult, SearchResult newSearchResult)
		{
			throw new NotImplementedException();
		}

		public override bool MakeClientSearchDocumentMapLabel(string elementId, ref ReportRegion reportRegion)
		{
			throw new NotImplementedException();
		}
		
		public override bool MakeClientSideSearchBookmark(string bookmarkLabel, ref ReportRegion reportRegion)
		{
			throw new NotImplementedException();
		}
		public override void EnsureToggleItemVisible()
		{}

		public override ReportRegion MakeClientSideToggleItemSearch(string toggleItemId, ReportRegion toggleItemRegion)
		{
			throw new NotImplementedException();
		}
	}

	/// <summary>
	/// Shows a single control of type T in the view's content layer.
	/// </summary>
	class StaticViewModel<T> : StaticViewModel
		where T : Control, new()
	{
		public StaticViewModel(ViewManager manager)
			: base(manager)
		{
		}

		protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
		{
			T instance = null;

			// Reuses the control only when it is the sole child and is a T. Otherwise the layer is
			// cleared, a new T becomes its only child, and the style is applied just this once.
			if(View.ContentLayer.Children.Count == 1 && View.ContentLayer.Children[0] is T)
				instance = View.ContentLayer.Children[0] as T;
			else
			{
				instance = new T();
				View.ContentLayer.Children.Clear();
				View.ContentLayer.Children.Add(instance);

				var style = GetStyle();
				if (style != null)
					instance.Style = style;
			}
			// Runs for both a reused and a new instance, so the settings in UpdateInstance are
			// applied again on every update.
			UpdateInstance(instance);
		}

		protected virtual Style GetStyle()
		{
			return null;
		}

		protected virtual void UpdateInstance(T instance)
		{ }
	}

	/// <summary>
	/// Placeholder shown when no report is loaded.
	/// </summary>
	class EmptyReportModel : StaticViewModel<NoReportPresenter>
	{
		public EmptyReportModel(ViewManager manager)
			: base(manager)
		{}

		/// <summary>
		/// If this returns null, the presenter keeps its default style.
		/// </summary>
		protected override System.Windows.Style GetStyle()
		{
			return ViewManager.GetService<IReportViewer>().NoReportStyle;
		}

		protected override void UpdateInstance(NoReportPresenter instance)
		{
			base.UpdateInstance(instance);

			// Binds through the localization manager rather than copying the text, so the message
			// follows later changes to that source.
			var textBinding = new System.Windows.Data.Binding("ReportIsEmpty")
			                  	{
			                  		Source = ViewManager.LocalizationManager,
			                  	};

			instance.SetBinding(NoReportPresenter.TextProperty, textBinding);
		}
	}
#endif
}
