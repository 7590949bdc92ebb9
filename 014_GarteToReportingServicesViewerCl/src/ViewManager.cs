using System.Collections.Generic;
using System.Windows.Media.Animation;
using System;

#if SILVERLIGHT
using GarteTo.ReportingServices.Viewer.Client.Fonts;
using GarteTo.ReportingServices.Viewer.Client.Localization;

namespace GarteTo.ReportingServices.Viewer.Client
#else
using GarteTo.ReportingServices.Viewer.WPF.Localization;

namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    /// <summary>
    /// Holds the active tool and view model, back/forward view history, the single running
    /// animation and a registry of shared services keyed by type.
    /// </summary>
    public class ViewManager
    {
        Tool _tool = new DisabledTool();
        ViewModel _viewModel;
        ViewModel _prevViewModel;

        LocalizationManager localizationManager;
        DocumentManager documentManager;

        Stack<ReportState> backwardStack = new Stack<ReportState>();
        Stack<ReportState> forwardStack = new Stack<ReportState>();
        PageModel _pageModel = PageModel.Continued;

        Dictionary<Type, object> services = new Dictionary<Type, object>();

        ReportState _currentReportState;

        /// <summary>
        /// Last zoom mode and scale taken from a DocumentViewModel. Views restored from history are
        /// given these, so going back keeps the current zoom.
        /// </summary>
        internal ZoomMode _mode;
        internal double _scale = 1;

        Storyboard currentStoryboard;

        internal ViewManager()
        {
            _viewModel = new EmptyModel(this);
            _tool = new DisabledTool();
        }

        public IView View { get; set; }

        public Tool Tool
        {
            get
            {
                return _tool;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // Assigning the current tool again does not refresh the view.
                if (value != _tool)
                {
                    _tool = value;
                    this.UpdateView(false);
                }
            }
        }

        public ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

#if SILVERLIGHT
        public FontsManager FontsManager
        {
            get
            {
                return this.documentManager.FontsManager;
            }
        }
#endif


        public void UpdateView(bool useAnimation)
        {
            // Does nothing until a view with a content layer is attached.
            if ((this.View != null) && (this.View.ContentLayer != null))
            {
                this.ViewModel.UpdateContent(_prevViewModel, useAnimation);
                this.View.UpdateView();
                // The clone is passed to the next UpdateContent as the prior state, so it must be
                // taken after the update.
                _prevViewModel = this.ViewModel.Clone();

                if (this.ViewModel is DocumentViewModel)
                {
                    _mode = ((DocumentViewModel)this.ViewModel)._mode;
                    _scale = ((DocumentViewModel)this.ViewModel)._scale;
                }
            }
        }

        void UpdateViewFromHistory(bool useAnimation)
        {
            if ((this.View != null) && (this.View.ContentLayer != null)) 
            {
                if (this.ViewModel is DocumentViewModel)
                {
                    ((DocumentViewModel)this.ViewModel)._mode = _mode;
                    ((DocumentViewModel)this.ViewModel)._scale = _scale;
                }
                this.ViewModel.UpdateContent(_prevViewModel, useAnimation);
                this.View.UpdateView();
                _prevViewModel = this.ViewModel.Clone();
            }
        }

        public void PrintNotFound()
        {
            ((ReportViewer)GetService<IReportViewer>()).ShowTextNotFoundBalloon();
        }


        public void FocusSearchTextBox()
        {
            ((ReportViewer)GetService<IReportViewer>()).FocusSearchTextBox();
        }

        public void SetViewModel(ViewModel viewModel, bool useAnimation)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException();
            }

            _viewModel = viewModel;
            this.UpdateView(useAnimation);
            this.ViewModel.HightlightSearchResult();
            this.ViewModel.EnsureToggleItemVisible();
        }

        void SetViewModelFromHistory(ViewModel viewModel, bool useAnimation)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException();
            }

            _viewModel = viewModel;
            this.UpdateViewFromHistory(useAnimation);
            this.ViewModel.HightlightSearchResult();
            this.ViewModel.EnsureToggleItemVisible();
        }

        internal LocalizationManager LocalizationManager
        {
            get
            {
                return localizationManager;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                if (localizationManager != value)
                {
                    localizationManager = value;
                }
            }
        }

        internal DocumentManager DocumentManager
        {
            get
            {
                return documentManager;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                if (documentManager != value)
                {
                    documentManager = value;
                }
            }
        }

        /// <summary>
        /// Drops the newest back entry without restoring it. Does nothing when history is empty.
        /// </summary>
        internal void _Backward()
        {
            if (backwardStack.Count > 0)
            {
                backwardStack.Pop();
            }
        }

        public void Backward()
        {
            if (backwardStack.Count == 0)
            {
                return;
            }

            if (this.ViewModel is DocumentViewModel)
            {
                // Only document views enter the forward history. The pending toggle id is cleared
                // so it is not carried into the restored state.
                forwardStack.Push(new ReportState(this.ViewModel.Clone(), this.DocumentManager.ExecutionInfo, this.DocumentManager.ToggleItemID));
                this.DocumentManager.ToggleItemID = string.Empty;
            }

            ReportState reportState = backwardStack.Pop();
            // An entry with a toggle item is replayed by toggling that item rather than by
            // swapping the view model. The entry is kept for RestoreReportState.
            if (!string.IsNullOrEmpty(reportState.ToggleItem))
            {
                _currentReportState = reportState;
                this.DocumentManager.ToggleItem(reportState.ToggleItem);
                return;
            }

            // The same execution can be restored at once. Otherwise the report is reloaded, and
            // RestoreReportState applies the pending state afterwards.
            if (this.ViewModel is DocumentViewModel && this.DocumentManager.ExecutionInfo == reportState.ReportExecutionInfo)
            {
                SetViewModelFromHistory(reportState.ViewModel, true);
            }
            else
            {
                _currentReportState = reportState;

                this.DocumentManager.State = DocumentState.Init;
                this.DocumentManager.ReceiveExecutionInfo(reportState.ReportExecutionInfo, null);
            }
        }

        public void Forward()
        {
            if (forwardStack.Count == 0)
            {
                return;
            }

            if (this.ViewModel is DocumentViewModel)
            {
                backwardStack.Push(new ReportState(this.ViewModel.Clone(), this.DocumentManager.ExecutionInfo, this.DocumentManager.ToggleItemID));
            }

            ReportState reportState = forwardStack.Pop();
            // This checks the toggle id left by the current state, not the popped one. It is
            // toggled first, then replaced by the popped entry's id.
            if (!string.IsNullOrEmpty(this.DocumentManager.ToggleItemID))
            {
                _currentReportState = reportState;

                this.DocumentManager.ToggleItem(this.DocumentManager.ToggleItemID);
                this.DocumentManager.ToggleItemID = reportState.ToggleItem;
                return;
            }

            if (this.ViewModel is DocumentViewModel && this.DocumentManager.ExecutionInfo == reportState.ReportExecutionInfo)
            {
                SetViewModelFromHistory(reportState.ViewModel, true);
            }
            else
            {
                _currentReportState = reportState;

                this.DocumentManager.State = DocumentState.Init;
                this.DocumentManager.ReceiveExecutionInfo(reportState.ReportExecutionInfo, null);
                this.DocumentManager.ToggleItemID = reportState.ToggleItem;
            }
        }

        public void RememberViewModel()
        {
            RememberViewModel(string.Empty);
        }

        public void RememberViewModel(string toggleItem)
        {
            if (this.ViewModel is DocumentViewModel)
            {
                // A new navigation drops the forward history, as in a browser.
                backwardStack.Push(new ReportState(this.ViewModel.Clone(), this.DocumentManager.ExecutionInfo, toggleItem));
                forwardStack.Clear();
                this.DocumentManager.ToggleItemID = string.Empty;
            }
        }

        internal void RestoreReportState()
        {
            // A pending history state is applied once and then cleared. Otherwise a fresh model is
            // built for the remembered layout; other layout values leave the model as it is.
            if (_currentReportState != null && _currentReportState.ViewModel is DocumentViewModel)
            {
                SetViewModelFromHistory(_currentReportState.ViewModel, true);
                _currentReportState = null;
            }
            else
            {
                if (_pageModel == PageModel.Single)
                {
                    SetViewModel(new SinglePageModel(this), false);
                }
                else if (_pageModel == PageModel.Continued)
                {
                    SetViewModel(new ContinuedPageModel(this), false);
                }
            }
        }

        internal void RememberPageModel(PageModel pageModel)
        {
            _pageModel = pageModel;
        }

        /// <summary>
        /// Points the history's states of an execution the server has lost at the one that replaced it.
        /// </summary>
        internal void RefreshExecutionToHistory(string oldExecution, string newExecution)
        {
            foreach (Stack<ReportState> stack in new[] { backwardStack, forwardStack })
            {
                foreach (ReportState state in stack)
                {
                    if (state.ReportExecutionInfo != null && state.ReportExecutionInfo.ExecutionID == oldExecution)
                    {
                        state.ReportExecutionInfo.ExecutionID = newExecution;
                    }
                }
            }
        }

        public bool CanBackward
        {
            get
            {
                return backwardStack.Count != 0;
            }
        }

        public bool CanForward
        {
            get
            {
                return forwardStack.Count != 0;
            }
        }

        public void ClearHistory()
        {
            forwardStack.Clear();
            backwardStack.Clear();
        }

        public void BeginAnimation(Storyboard storyboard)
        {
            // Only one storyboard runs at a time, so starting one stops the previous one.
            if (currentStoryboard != null)
            {
                currentStoryboard.Stop();
            }

            currentStoryboard = storyboard;
            currentStoryboard.Begin();
        }

        public void StopAnimation()
        {
            if (currentStoryboard != null)
            {
                currentStoryboard.Stop();
                currentStoryboard = null;
            }
        }

        public void AddService(Type type, object service)
        {
            // Registering a type again replaces the earlier service.
            services[type] = service;
        }

        /// <summary>
        /// Returns null when nothing is registered for T or when the registered object is not a T.
        /// </summary>
        public T GetService<T>() where T : class
        {
            if (services.ContainsKey(typeof(T)))
            {
                return services[typeof(T)] as T;
            }

            return null;
        }
    }
}
