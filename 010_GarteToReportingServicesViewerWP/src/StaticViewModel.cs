/*
 * View models for views that show one fixed control instead of a paged report. The abstract base
 * pins paging, zoom and scrolling to constant values and turns most commands into no-ops.
 * StaticViewModel<T> keeps exactly one T on the view's content layer, reusing it across updates,
 * and lets subclasses supply a style and per-update settings. The two Progress-based models show
 * localized text centered on the content layer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    internal abstract class StaticViewModel : ViewModel
    {
        protected StaticViewModel(ViewManager manager)
			: base(manager) {}

		/// <summary>
		/// The setter discards its value, so the page number always reads back as 0.
		/// </summary>
		public override int PageNumber
		{
			get { return 0; }
			set { }
		}

        public override Zoom Zoom
		{
			// A new Zoom of 1.0 is built on each read, and assignments are ignored, so the view
			// stays at unscaled size.
			get { return new Zoom(1.0); }
			set { }
		}

		internal override ZoomMode ZoomMode
		{
			get { return ZoomMode.Scale; }
		}

		public override bool CanGoToNextPage
		{
			get { return false; }
		}

		public override bool CanGoToPrevPage
		{
			get { return false; }
		}
		
		public override void DocumentHome()
		{}

		public override void DocumentEnd()
		{}

		public override void PageDown()
		{}

		public override void PageUp()
		{}

		public override void PageEnd()
		{}

		public override void PageHome()
		{}

		/// <summary>
		/// No copy is made: the clone and the original are the same object.
		/// </summary>
		public override ViewModel Clone()
		{
			return this;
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

		/// <summary>
		/// Both scroll bars report inactive. The remaining values are constants that describe a
		/// fixed 0 to 1000 range at position 0, with small step 10, large step 100 and viewport 1.
		/// </summary>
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

        /// <summary>
        /// Assigned positions are dropped, so reads keep returning 0.
        /// </summary>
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

		public override void EnsureToggleItemVisible()
		{}

		// A view without a document is not paged (CanGoTo* are false), scrolled to a region or searched.
		public override void GoToFirstPage() { throw new NotImplementedException(); }
		public override void GoToNextPage() { throw new NotImplementedException(); }
		public override void GoToLastPage() { throw new NotImplementedException(); }
		public override void GoToPrevPage() { throw new NotImplementedException(); }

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

		public override void ShowSearchResult(ReportRegion region)
		{
			throw new NotImplementedException();
		}

		public override void ResetSearchResult()
		{
			throw new NotImplementedException();
		}

		public override bool MakeClientSideSearch(ExtendedSearchResult oldSearchResult, ExtendedSearchResult newSearchResult)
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

		public override ReportRegion MakeClientSideToggleItemSearch(string toggleItemId, ReportRegion toggleItemRegion)
		{
			throw new NotImplementedException();
		}
    }

	/// <summary>
	/// Defines base view model for static content
	/// </summary>
	internal class StaticViewModel<T> : StaticViewModel where T : Control, new()
	{
		public StaticViewModel(ViewManager manager)
			: base(manager)
		{}

		protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
		{
			T instance = null;

			// An existing single child of type T is reused, so repeated updates keep the same
			// control and its state rather than rebuilding it.
			if (View.ContentLayer.Children.Count == 1 && View.ContentLayer.Children[0] as T != null)
				instance = View.ContentLayer.Children[0] as T;
			else
			{
				// In every other case, such as an empty layer, extra children or a different
				// control type, the layer is cleared and a fresh T is added.
				instance = new T();
				View.ContentLayer.Children.Clear();
				View.ContentLayer.Children.Add(instance);
				// The style is applied only when the control is created, so a reused instance
				// keeps the style it received at creation.
				Style style = GetStyle();
			    if (style != null)
			        instance.Style = style;
			}

			// This runs on both the reuse path and the create path, so per-update settings are
			// refreshed every time.
			UpdateInstance(instance);
		}

		protected virtual Style GetStyle()
		{
			// Returning null leaves the control's default style in place.
			return null;
		}

		protected virtual void UpdateInstance(T instance)
		{}
	}

	/// <summary>
	/// Defines report documents initializer
	/// </summary>
	internal class DocumentInitializerModel : StaticViewModel<Progress>
	{
		public DocumentInitializerModel(ViewManager viewManager)
			: base(viewManager) { }

		protected override Style GetStyle()
		{
			// The style comes from the IReportViewer service that the view manager resolves.
			return ViewManager.GetService<IReportViewer>().InitializingStateStyle;
		}

		protected override void UpdateInstance(Progress instance)
		{
			base.UpdateInstance(instance);
			// The text is bound rather than copied, so it follows the "ProgressInitializing" value
			// on the localization manager.
			instance.SetBinding(Progress.TextProperty, new System.Windows.Data.Binding("ProgressInitializing") { Source = ViewManager.LocalizationManager });
			// The control is centered on the layer. For example, a layer 800 wide holding a
			// control 200 wide gives a left of (800 - 200) / 2 = 300.
			instance.SetValue(Canvas.LeftProperty, (View.ContentLayer.ActualWidth - instance.Width) / 2);
			instance.SetValue(Canvas.TopProperty, (View.ContentLayer.ActualHeight - instance.Height) / 2);
		}
	}

	/// <summary>
	/// Defines report documents loader
	/// </summary>
	internal class DocumentLoaderModel : StaticViewModel<Progress>
	{
		public DocumentLoaderModel(ViewManager viewManager)
			: base(viewManager) { }

		protected override Style GetStyle()
		{
            // This model uses the loading-state style in place of the initializing one.
            return ViewManager.GetService<IReportViewer>().LoadingStateStyle;
		}

		protected override void UpdateInstance(Progress instance)
		{
			base.UpdateInstance(instance);
		    // Binds to "ProgressLoading" and centers the control the same way as the initializer
		    // model, so only the text and style differ.
		    instance.SetBinding(Progress.TextProperty,
		                        new System.Windows.Data.Binding("ProgressLoading") {Source = ViewManager.LocalizationManager});
            instance.SetValue(Canvas.LeftProperty, (View.ContentLayer.ActualWidth - instance.Width) / 2);
			instance.SetValue(Canvas.TopProperty, (View.ContentLayer.ActualHeight - instance.Height) / 2);
		}
	}
}
