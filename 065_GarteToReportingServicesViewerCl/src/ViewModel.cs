/*
 * Abstract view state for the report viewer, covering the current page, zoom, scroll-bar geometry,
 * navigation commands, and search and toggle-item lookups. Each model is bound to one ViewManager
 * whose View supplies the client size. ZoomIn and ZoomOut build on the abstract ChangeZoom,
 * multiplying the scale by 1.1 or 0.9 around a point that defaults to the client-area centre.
 * AssignParameters copies page and zoom from another model, and Clone yields a model of the same
 * state. StaticViewModel is a fixed variant: page 0, scale 1.0, inactive scroll bars, and empty
 * bodies for the navigation, zoom and highlight members it overrides.
 */
using System.Windows;
using GarteTo.ReportingServices.Viewer.Client.ReportService;
using GarteTo.ReportingServices.Viewer.Client.Utils;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public abstract class ViewModel
    {
        /// <summary>
        /// Public scale bounds of 10 and 0.1. ZoomIn and ZoomOut below pass the raw product on, so
        /// any clamping is left to ChangeZoom overrides.
        /// </summary>
        public const double MaxZoom = 10.0;
        public const double MinZoom = 0.1;
        private readonly ViewManager viewManager;

        public abstract int PageNumber { get; set; }

        public abstract Zoom Zoom { get; set; }

        internal abstract ZoomMode ZoomMode { get; }

        public abstract void PanView(Point point);

        public abstract void ChangeZoom(Point center, double scale, bool useAnimation);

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

        protected ViewModel(ViewManager viewManager)
        {
            this.viewManager = viewManager;
        }

        /// <summary>
        /// Receives the previous model and an animation flag; what is taken from prevViewModel is
        /// decided by the subclass.
        /// </summary>
        protected internal abstract void UpdateContent(ViewModel prevViewModel, bool useAnimation);

        /// <summary>
        /// Вызывает <see cref="EnsureVisible(ReportRegion,bool)"/> с параметром false - выравнивание области по низу.
        /// </summary>
        public void EnsureVisible(ReportRegion region)
        {
            EnsureVisible(region, false);
        }

        /// <param name="alignTop">True — выравнивание области по верху, false — по низу</param>
        public abstract void EnsureVisible(ReportRegion region, bool alignTop);

        public void AssignParameters(ViewModel previousModel)
        {
            // Only page number and zoom are copied; scroll positions and search state are not.
            PageNumber = previousModel.PageNumber;
            Zoom = previousModel.Zoom;
        }

        public abstract void RestorePosition(Point point, int pageNum);

        public abstract Point RememberPosition();

        /// <summary>
        /// Производит копирование объекта модели вида.
        /// </summary>
        /// <returns>Объект — копия модели вида.</returns>
        public abstract ViewModel Clone();

        public ViewManager ViewManager
        {
            get
            {
                return viewManager;
            }
        }

        public IView View
        {
            get
            {
                // Read through ViewManager on each access, so a model built with a null manager
                // throws here.
                return this.ViewManager.View;
            }
        }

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

        public abstract void ShowSearchResult(ReportRegion region);

        public abstract void ResetSearchResult();

        public abstract bool MakeClientSideSearch(SearchResult oldSearchResult, SearchResult newSearchResult);

        public abstract void EnsureToggleItemVisible();

        public abstract ReportRegion MakeClientSideToggleItemSearch(string toggleItemId, ReportRegion toggleItemRegion);

        public abstract bool MakeClientSearchDocumentMapLabel(string elementId, ref ReportRegion reportRegion);

        public abstract bool MakeClientSideSearchBookmark(string bookmarkLabel, ref ReportRegion reportRegion);

        public void ChangeZoom(double scale, bool useAnimation)
        {
            ChangeZoom(View.ClientSize.GetCenter(), scale, useAnimation);
        }

        public void ZoomIn(Point center, bool useAnimation)
        {
            // Each step multiplies by 1.1, so from scale 1.0 one ZoomIn gives 1.1 and two give
            // 1.21. A following ZoomOut gives 1.21 × 0.9 = 1.089, so in and out steps do not
            // cancel exactly.
            ChangeZoom(center, Zoom.Scale * 1.1, useAnimation);
        }

        public void ZoomOut(Point center, bool useAnimation)
        {
            ChangeZoom(center, Zoom.Scale * 0.9, useAnimation);
        }

        public void ZoomIn(bool useAnimation)
        {
            // The overloads without a point anchor on ClientSize.GetCenter(), the same point
            // ChangeZoom(scale, …) uses.
            ZoomIn(ClientSize.GetCenter(), useAnimation);
        }

        public void ZoomOut(bool useAnimation)
        {
            ZoomOut(ClientSize.GetCenter(), useAnimation);
        }

        /// <summary>
        /// Read through ViewManager.View on each access, so it reflects the current view size.
        /// </summary>
        protected Size ClientSize
        {
            get
            {
                return this.ViewManager.View.ClientSize;
            }
        }
    }

    /// <summary>
    /// The getters overridden here return constants, and the setters and commands overridden here
    /// are empty. Assigning PageNumber or Zoom therefore has no effect, and reading them gives 0
    /// and scale 1.0.
    /// </summary>
    internal abstract class StaticViewModel : ViewModel
    {
        protected StaticViewModel(ViewManager manager)
            : base(manager)
        { }

        public override int PageNumber
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public override Zoom Zoom
        {
            get
            {
                // A new Zoom with ZoomMode.Scale and scale 1.0 is made on each read; since Zoom
                // compares by value, all reads compare equal.
                return new Zoom(1.0);
            }
            set
            {
            }
        }

        internal override ZoomMode ZoomMode
        {
            // Reports Scale mode, matching the Zoom returned above.
            get { return Client.ZoomMode.Scale; }
        }

        #region Навигация

        public override bool CanGoToNextPage
        {
            get { return false; }
        }

        public override bool CanGoToPrevPage
        {
            get { return false; }
        }

        public override void DocumentHome()
        { }

        public override void DocumentEnd()
        { }

        public override void PageDown()
        { }

        public override void PageUp()
        { }


        public override void PageEnd()
        { }

        public override void PageHome()
        { }

        #endregion

        public override ViewModel Clone()
        {
            // Returns this same instance rather than a copy. The model keeps no mutable state of
            // its own, so sharing it changes nothing observable through these members.
            return this;
        }

        #region displacement

        public override void PanView(Point point)
        {
        }

        #endregion

        #region zooming

        public override void ChangeZoom(Point center, double scale, bool useAnimation)
        {
        }

        public override void ChangeZoom(ZoomMode mode, bool useAnimation)
        {
        }

        #endregion

        public override void MouseWheel(double delta)
        {
        }

        public override void ZoomWindow(Rect rect, bool useAnimation)
        {
        }

        #region ScrollBars

        public override bool HScrollBarActive
        {
            get
            {
                // Scroll bars report inactive with fixed figures: maximum 1000, large step 100,
                // small step 10, viewport 1 and position 0. StandardTool's arrow keys therefore
                // add or subtract 100 into a setter that ignores it.
                return false;
            }
        }

        public override double HScrollBarLarge
        {
            get
            {
                return 100;
            }
        }

        public override double HScrollBarMaximum
        {
            get
            {
                return 1000;
            }
        }

        public override double HScrollBarSmall
        {
            get
            {
                return 10;
            }
        }

        public override double HScrollBarPosition
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public override double HScrollBarViewPort
        {
            get
            {
                return 1;
            }
        }

        public override bool VScrollBarActive
        {
            get
            {
                return false;
            }
        }

        public override double VScrollBarLarge
        {
            get
            {
                return 100;
            }
        }

        public override double VScrollBarMaximum
        {
            get
            {
                return 1000;
            }
        }

        public override double VScrollBarSmall
        {
            get
            {
                return 10;
            }
        }

        public override double VScrollBarPosition
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public override double VScrollBarViewPort
        {
            get
            {
                return 1;
            }
        }
        #endregion

        #region Search

        /// <summary>
        /// Only highlighting and toggle-item visibility get empty bodies here. The other search
        /// members, the page jumps, EnsureVisible and the position members stay abstract for
        /// subclasses.
        /// </summary>
        public override void HightlightSearchResult()
        {
        }

        public override void EnsureToggleItemVisible()
        {
        }

        #endregion
    }
}
