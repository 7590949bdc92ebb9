/*
 * Base for view models that show one fixed control instead of report pages. The non-generic class
 * answers paging, zoom, scroll and search members with constant values or empty bodies, so that
 * input leaves the view unchanged. The generic class fills the content layer with a single control
 * of type T, reusing it when it is already there. Subclasses supply a style and refresh the
 * control's properties on each update.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    internal abstract class StaticViewModel : ViewModel
    {
        protected StaticViewModel(ViewManager manager)
            : base(manager)
        {
        }

        /// <summary>
        /// Reports page 0 and discards writes, so AssignParameters into this model changes nothing.
        /// </summary>
        public override int PageNumber
        {
            get { return 0; }
            set { ; }
        }


        /// <summary>
        /// Builds a new Zoom of scale 1 on each read; any assigned zoom is discarded.
        /// </summary>
        public override Zoom Zoom
        {
            get { return new Zoom(1); }
            set { ; }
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

        public override void GoToFirstPage()
        {
            throw new NotImplementedException();
        }

        public override void GoToNextPage()
        {
            throw new NotImplementedException();
        }

        public override void GoToLastPage()
        {
            throw new NotImplementedException();
        }

        public override void GoToPrevPage()
        {
            throw new NotImplementedException();
        }

        public override void DocumentHome()
        {
            ;
        }

        public override void DocumentEnd()
        {
            ;
        }

        public override void PageDown()
        {
            ;
        }

        public override void PageUp()
        {
            ;
        }

        public override void PageEnd()
        {
            ;
        }

        public override void PageHome()
        {
            ;
        }

        /// <summary>
        /// Returns this same instance instead of a copy; the class adds no state beyond the view
        /// manager held by the base.
        /// </summary>
        public override ViewModel Clone()
        {
            return this;
        }

        public override void EnsureVisible(ReportRegion region, bool alignTop)
        {
            throw new NotImplementedException();
        }

        public override void PanView(Point point)
        {
            ;
        }

        public override void ChangeZoom(Point center, double scale, bool useAnimation)
        {
            ;
        }

        public override void ChangeZoom(ZoomMode mode, bool useAnimation)
        {
            ;
        }

        public override void MouseWheel(double delta)
        {
            ;
        }


        public override void ZoomWindow(Rect rect, bool useAnimation)
        {
            ;
        }

        /// <summary>
        /// Both scroll bars report as inactive with fixed ranges: a viewport of 1 in a maximum of
        /// 1000, steps of 10 and 100, and a position held at 0 whose setter discards values.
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

        public override double HScrollBarPosition
        {
            get { return 0; }
            set { ;}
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
            set { ;}
        }

        public override double VScrollBarViewPort
        {
            get { return 1; }
        }

        public override void HightlightSearchResult()
        {
            ;
        }

        public override void ShowSearchResult(ReportRegion region)
        {
            throw new NotImplementedException();
        }

        public override void ResetSearchResult()
        {
            throw new NotImplementedException();
        }

        public override bool MakeClientSideSearch(ReportService.SearchResult oldSearchResult, ReportService.SearchResult newSearchResult)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// T must be a Control with a public parameterless constructor so that UpdateContent can create
    /// it with new T().
    /// </summary>
    internal class StaticViewModel<T> : StaticViewModel where T : Control, new()
    {
        public StaticViewModel(ViewManager manager)
            : base(manager)
        {
        }

        protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
        {
            T errorPresenter = default(T);
            // Reuse happens only when the layer holds exactly one child and that child is a T;
            // several children or a lone child of another type are cleared away.
            if (View.ContentLayer.Children.Count == 1 &&
                View.ContentLayer.Children[0] is T)
            {
                errorPresenter = View.ContentLayer.Children[0] as T;
            }
            else
            {
                errorPresenter = new T();
                View.ContentLayer.Children.Clear();
                View.ContentLayer.Children.Add(errorPresenter);
                // The style is applied only when the control is created, so a reused control keeps
                // the style it got at that point.
                Style style = GetStyle();
                if (style != null)
                {
                    errorPresenter.Style = style;
                }
            }

            // Runs for new and reused controls alike, so per-update values such as text and
            // position are refreshed every time.
            UpdateInstance(errorPresenter);
        }

        /// <summary>
        /// Returning null leaves the control's Style property untouched.
        /// </summary>
        protected virtual Style GetStyle()
        {
            return null;
        }

        /// <summary>
        /// Hook for subclasses to set properties on the control, called after the control is in the
        /// content layer and, if newly created, styled.
        /// </summary>
        protected virtual void UpdateInstance(T instance)
        {
            
        }
    }
}
