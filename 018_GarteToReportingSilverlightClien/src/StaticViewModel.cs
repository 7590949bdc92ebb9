/*
 * Provides view models for content that is a single control rather than pages of a document. The
 * non-generic class answers the paging, zoom and scrolling members with fixed values: page 0, zoom
 * 1, inactive scroll bars and constant sizes. Scrolling-style commands do nothing, while page
 * navigation, zoom changes, EnsureVisible, ShowSearchResult and ResetSearchResult throw
 * NotImplementedException. The generic class keeps one control of type T in the content layer,
 * reusing it across updates, and lets subclasses style it through GetStyle and refresh it through
 * UpdateInstance.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.Client
{
    abstract class StaticViewModel : ViewModel
    {
        public StaticViewModel(ViewManager manager)
            : base(manager)
        {
        }

        /// <summary>
        /// No pages, so the number is 0 and assignments are ignored.
        /// </summary>
        public override int PageNumber
        {
            get { return 0; }
            set { }
        }

        public override Zoom Zoom
        {
            // Zoom is fixed at 1 and assignments are ignored.
            get { return new Zoom(1); }
            set { }
        }

        /// <summary>
        /// Both navigation checks report false, matching the Go methods below, which throw.
        /// </summary>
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
        }

        public override void DocumentEnd()
        {
        }

        public override void PageDown()
        {
        }

        public override void PageUp()
        {
        }

        public override void PageEnd()
        {
        }

        public override void PageHome()
        {
        }

        /// <summary>
        /// State never changes, so the same instance serves as its own copy.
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
        }

        public override void ChangeZoom(Point center, double scale, bool useAnimation)
        {
            throw new NotImplementedException();
        }

        public override void ChangeZoom(ZoomMode mode, bool useAnimation)
        {
            throw new NotImplementedException();
        }

        public override void MouseWheel(double delta)
        {
        }
        
        public override void ZoomWindow(Rect rect, bool useAnimation)
        {
        }

        /// <summary>
        /// Scroll bars are reported inactive; the sizes below stay fixed whatever the content.
        /// </summary>
        public override Boolean HScrollBarActive
        {
            get { return false; }
        }

        public override Double HScrollBarLarge
        {
            get { return 100; }
        }

        public override Double HScrollBarMaximum
        {
            get { return 1000; }
        }

        public override Double HScrollBarSmall
        {
            get { return 10; }
        }

        public override Double HScrollBarPosition
        {
            get { return 0; }
            set { }
        }

        public override Double HScrollBarViewPort
        {
            get { return 1; }
        }

        public override Boolean VScrollBarActive
        {
            get { return false; }
        }

        public override Double VScrollBarLarge
        {
            get { return 100; }
        }

        public override Double VScrollBarMaximum
        {
            get { return 1000; }
        }

        public override Double VScrollBarSmall
        {
            get { return 10; }
        }

        public override Double VScrollBarPosition
        {
            get { return 0; }
            set { }
        }

        public override Double VScrollBarViewPort
        {
            get { return 1; }
        }

        /// <summary>
        /// Nothing to highlight; unlike ShowSearchResult and ResetSearchResult, this does not
        /// throw.
        /// </summary>
        public override void HightlightSearchResult()
        {

        }

        public override void ShowSearchResult(ReportRegion region)
        {
            throw new NotImplementedException();
        }

        public override void ResetSearchResult()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Shows a single control of type T, created through its parameterless constructor.
    /// </summary>
    class StaticViewModel<T> : StaticViewModel where T : Control, new()
    {
        public StaticViewModel(ViewManager manager)
            : base(manager)
        {
        }

        protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
        {
            T control = default(T);

            // Reuses the control when it is the only child; otherwise the layer is cleared, a new
            // control added, and the style applied to that new control only.
            if (View.ContentLayer.Children.Count == 1 && View.ContentLayer.Children[0] is T)
            {
                control = View.ContentLayer.Children[0] as T;
            }
            else
            {
                control = new T();

                View.ContentLayer.Children.Clear();
                View.ContentLayer.Children.Add(control);

                Style style = GetStyle();
                if (style != null)
                {
                    control.Style = style;
                }
            }

            // Runs on every update, for new and reused controls alike.
            UpdateInstance(control);
        }

        protected virtual Style GetStyle()
        {
            // Null leaves the control's default style in place.
            return null;
        }

        protected virtual void UpdateInstance(T instance)
        {
        }
    }
}
