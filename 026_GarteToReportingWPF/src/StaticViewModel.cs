/*
 * Provides view models for views that show one fixed control instead of paged report content. The
 * abstract base answers the page, zoom and scroll-bar queries with constants (page 0, zoom 1, both
 * scroll bars inactive) and discards assigned values. The generic subclass keeps a single control
 * of type T as the sole child of the view's content layer and hands it to UpdateInstance on every
 * content update. DocumentLoaderModel builds on this to show a centred Progress control, styled
 * from the report viewer's loading style.
 */
#region Usings

using System;
using System.Windows;
using System.Windows.Controls;
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Managing;
using GarteTo.Reporting.WPF.Model;
using GarteTo.Reporting.WPF.Utils;

#endregion

namespace GarteTo.Reporting.WPF
{
    internal abstract class StaticViewModel : ViewModel
    {
        #region Methods

        public StaticViewModel(ViewManager manager) : base(manager)
        {
        }

        #endregion

        #region Overriden properties

        /// <summary>
        /// The setter is empty, so assigning a page number has no effect and reads still return 0.
        /// </summary>
        public override int PageNumber
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// A new Zoom of 1 is created on each read, and assigned zooms are discarded.
        /// </summary>
        public override Zoom Zoom
        {
            get { return new Zoom(1); }
            set { }
        }

        /// <summary>
        /// Both page-step queries report false, so callers checking them never move between pages
        /// here.
        /// </summary>
        public override bool CanGoToNextPage
        {
            get { return false; }
        }

        public override bool CanGoToPrevPage
        {
            get { return false; }
        }

        #endregion

        #region Overriden methods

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
        /// The same instance is returned and no copy is made, so the caller shares this model.
        /// </summary>
        public override ViewModel Clone()
        {
            return this;
        }

        public override void EnsureVisible(ReportRegion region, bool alignTop)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returning true tells callers that tools are disabled while this model is shown.
        /// </summary>
        public override bool ToolsShoudBeDisabled()
        {
            return true;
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
        #endregion


        #region Overriden properties

        /// <summary>
        /// The scroll bars report inactive, and their large, small, maximum and viewport figures
        /// are constants that do not depend on any content.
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
        /// Reads give 0 and writes are discarded, so scrolling never moves this view.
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

        #endregion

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

    internal class StaticViewModel<T>: StaticViewModel where T: Control, new()
    {
        #region Methods

        public StaticViewModel(ViewManager manager) : base(manager)
        {}

        /// <summary>
        /// Each update finds or creates the control first, then lets the subclass configure it, so
        /// subclass settings are reapplied every time.
        /// </summary>
        protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
        {
            var instance = GetInstance();
            UpdateInstance(instance);
        }

        private T GetInstance()
        {
            T result = null;
            // The existing control is reused only when the layer holds exactly one child and that
            // child is a T. With two children, or one child of another type, the layer is cleared
            // and a new T is added.
            if (View.ContentLayer != null && View.ContentLayer.Children.Count == 1 &&
                View.ContentLayer.Children[0] is T)
            {
                result = View.ContentLayer.Children[0] as T;
                // The view manager is reapplied to a reused control as well as to a new one.
                UpdateControlViewManager(result);
            }
            else
            {
                result = new T();

                UpdateControlViewManager(result);

                // With no content layer, the new control is still created, styled and returned,
                // but not attached to anything.
                if (View.ContentLayer != null)
                {
                    View.ContentLayer.Children.Clear();
                    View.ContentLayer.Children.Add(result);
                }
                // The style is applied only to newly created controls, so a reused control keeps
                // whatever style it already has.
                var style = GetStyle();
                if (style != null)
                {
                    result.Style = style;
                }
            }
            return result;
        }

        private void UpdateControlViewManager(T instance)
        {
            // Controls that do not implement the interface receive no view manager.
            if (instance is IViewManagerControl)
            {
                (instance as IViewManagerControl).SetViewManager(ViewManager);
            }
        }

        /// <summary>
        /// The base handling runs first, then the same state is forwarded to the control if it
        /// listens for progress. GetInstance may create or replace the control at this point.
        /// </summary>
        public override void UpdateProgress(string state, string subState)
        {
            base.UpdateProgress(state, subState);
            var instance = GetInstance() as IProgressListener;
            if(instance != null)
            {
                instance.UpdateProgress(state, subState);
            }
        }

        /// <summary>
        /// Null means no style is assigned, so the control keeps its default look.
        /// </summary>
        protected virtual Style GetStyle()
        {
            return null;
        }

        protected virtual void UpdateInstance(T instance)
        {
        }

        #endregion
    }

    internal class DocumentLoaderModel: StaticViewModel<Progress>
    {
        #region Methods

        public DocumentLoaderModel(ViewManager viewManager) : base(viewManager)
        {}

        protected override Style GetStyle()
        {
            // The loading style is read from the report viewer service registered with the view
            // manager.
            return ViewManager.GetService<IReportViewer>().LoadingStateStyle;
        }

        protected override void UpdateInstance(Progress instance)
        {
            base.UpdateInstance(instance);
            // The text is bound through the localization manager under the "ProgressLoading" key,
            // not set as a fixed string.
            ViewManager.LocalizationManager.SetBinding(instance, Progress.TextProperty, "ProgressLoading");
            // The control is centred on each update. For example, a layer 800 wide with a control
            // 200 wide gives Left = (800 - 200) / 2 = 300, and Top is derived from the heights the
            // same way.
            instance.SetValue(Canvas.LeftProperty, (View.ContentLayer.ActualWidth - instance.Width) / 2);
            instance.SetValue(Canvas.TopProperty, (View.ContentLayer.ActualHeight - instance.Height) / 2);
        }

        #endregion
    }
}
