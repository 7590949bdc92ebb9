/*
 * Abstract base for what the report view shows: it keeps the ViewManager, reaches the view through
 * it, and declares the paging, zoom, scroll-bar and search members that concrete models implement.
 * Its few concrete members are helpers built on the abstract ones. Zoom steps compute a new scale
 * and a center point and pass them to ChangeZoom(Point, double, bool), and AssignParameters copies
 * page and zoom from another model.
 */
using System.Windows;
using GarteTo.Reporting.Silverlight.MsReporting.Client.Utils;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public abstract class ViewModel
    {
        /// <summary>
        /// Zoom limits as constants: at most 10 times and at least 0.1 times.
        /// </summary>
        public const double MaxZoom = 10;
        public const double MinZoom = 0.1;
        private readonly ViewManager viewManager;

        protected ViewModel(ViewManager viewManager)
        {
            this.viewManager = viewManager;
        }

        public ViewManager ViewManager
        {
            get { return viewManager; }
        }

        /// <summary>
        /// Read through the manager on each access, so it follows whatever view the manager
        /// currently holds.
        /// </summary>
        public IView View
        {
            get { return ViewManager.View; }
        }

        public abstract bool CanGoToPrevPage { get; }

        public abstract bool CanGoToNextPage { get; }

        public abstract int PageNumber { get; set; }

        public abstract Zoom Zoom { get; set; }

        /// <summary>
        /// Zooms to an absolute scale around the center of the view's client size.
        /// </summary>
        public void ChangeZoom(double scale, bool useAnimation)
        {
            ChangeZoom(View.ClientSize.GetCenter(), scale, useAnimation);
        }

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
        /// Receives the model that was shown before this one, so an implementation can base the
        /// transition on it.
        /// </summary>
        protected internal abstract void UpdateContent(ViewModel prevViewModel, bool useAnimation);

        /// <summary>
        /// Steps are relative to the current scale: 2 becomes 2.2 on zoom in and 1.8 on zoom out,
        /// so an in-then-out pair starting at 1 ends at 0.99, not 1.
        /// </summary>
        public void ZoomIn(Point center, bool useAnimation)
        {
            ChangeZoom(center, Zoom.Scale * 1.1, useAnimation);
        }

        public void ZoomOut(Point center, bool useAnimation)
        {
            ChangeZoom(center, Zoom.Scale * 0.9, useAnimation);
        }

        /// <summary>
        /// Uses the middle of the client area, for example (400, 300) for an 800 by 600 view.
        /// </summary>
        public void ZoomIn(bool useAnimation)
        {
            ZoomIn(new Point(ClientSize.Width / 2, ClientSize.Height / 2), useAnimation);
        }

        public void ZoomOut(bool useAnimation)
        {
            ZoomOut(new Point(ClientSize.Width / 2, ClientSize.Height / 2), useAnimation);
        }

        public abstract void EnsureVisible(ReportRegion region, bool alignTop);

        protected Size ClientSize
        {
            get { return ViewManager.View.ClientSize; }
        }

        /// <summary>
        /// Calls the two-argument overload with alignTop set to false.
        /// </summary>
        public void EnsureVisible(ReportRegion region)
        {
            EnsureVisible(region, false);
        }

        public abstract void PanView(Point point);

        public abstract void ChangeZoom(Point center, double scale, bool useAnimation);

        public abstract void ChangeZoom(ZoomMode mode, bool useAnimation);

        internal abstract ZoomMode ZoomMode { get; }

        /// <summary>
        /// Page is copied before zoom; models whose setters discard values, such as the static
        /// ones, keep their own values.
        /// </summary>
        public void AssignParameters(ViewModel previousModel)
        {
            PageNumber = previousModel.PageNumber;
            Zoom = previousModel.Zoom;
        }

        /// <summary>
        /// Each implementation decides whether a copy is made; the static models return themselves.
        /// </summary>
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

        public abstract void HightlightSearchResult();

        public abstract void ZoomWindow(Rect rect, bool useAnimation);

        public abstract void ShowSearchResult(ReportRegion region);

        public abstract void ResetSearchResult();

        public abstract bool MakeClientSideSearch(ReportService.SearchResult oldSearchResult,
                                                    ReportService.SearchResult newSearchResult);
    }
}
