/*
 * Coordinates the report viewer's displayed view model, active tool, navigation history and shared
 * services. Setting a tool or a view model goes through UpdateView, which has the model update the
 * content against a clone of the previous model, refreshes the view, and keeps that clone plus the
 * zoom mode and scale for the next update. Backward and Forward move ReportState snapshots between
 * two stacks. A snapshot of the same document is applied at once, while a different document is
 * rendered again by DocumentManager and applied later through RestoreReportState. Other components
 * are found by type through AddService and GetService.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GarteTo.Reporting.Silverlight.Client
{
    /// <summary>
    /// View controller.
    /// </summary>
    public class ViewManager
    {
        private Tool _tool = new DisabledTool();
        private ViewModel _viewModel;
        private ViewModel _prevViewModel;
        /// <summary>
        /// Last zoom scale and mode read from a DocumentViewModel; UpdateView records them and
        /// UpdateViewFromHistory writes them back into models restored from history.
        /// </summary>
        internal double _scale = 1.0;
        internal ZoomMode _mode;

        private Localization.LocalizationManager _localizationManager;
        private DocumentManager _documentManager;
        /// <summary>
        /// Each navigation step pushes the current document state onto the opposite stack and pops
        /// from this one or from forwardStack, as in browser history.
        /// </summary>
        private readonly Stack<ReportState> backwardStack = new Stack<ReportState>();
        private readonly Stack<ReportState> forwardStack = new Stack<ReportState>();
        /// <summary>
        /// Snapshot of a different document waiting for its render to finish; RestoreReportState
        /// applies it and clears it.
        /// </summary>
        private ReportState _currentReportState = null;

        /// <summary>
        /// Initializes a new instance of the ViewManager class.
        /// </summary>
        internal ViewManager()
        {
            _viewModel = new EmptyModel(this);
            _tool = new DisabledTool();
        }

        /// <summary>
        /// Gets or sets view.
        /// </summary>
        public IView View { get; set; }

        /// <summary>
        /// Get or set tool.
        /// </summary>
        public Tool Tool
        {
            get
            {
                return _tool;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                // Assigning the same instance again skips the refresh.
                if (!Object.ReferenceEquals(value, _tool))
                {
                    _tool = value;
                    UpdateView(false);
                }
            }
        }

        /// <summary>
        /// Gets view model.
        /// </summary>
        public ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        public Fonts.FontsManager FontsManager
        {
            get { return _documentManager.FontsManager; }
        }

        /// <summary>
        /// Update view.
        /// </summary>
        /// <param name="useAnimation">Animation flag.</param>
        public void UpdateView(bool useAnimation)
        {
            // Without a view or its content layer nothing is updated, and _prevViewModel keeps its
            // older value.
            if (View != null && View.ContentLayer != null)
            {
                // The previous model is passed with the animation flag as the starting state for
                // the update; it is null before the first successful update.
                ViewModel.UpdateContent(_prevViewModel, useAnimation);
                View.UpdateView();
                // Stored as a clone so the next update receives this state as its previous model.
                _prevViewModel = ViewModel.Clone();

                if (_viewModel is DocumentViewModel)
                {
                    this._mode = (((DocumentViewModel)_viewModel).mode);
                    this._scale = (((DocumentViewModel)_viewModel).scale);
                }
            }
        }

        private void UpdateViewFromHistory(bool useAnimation)
        {
            if (View != null && View.ContentLayer != null)
            {
                // Models restored from history take the current zoom mode and scale, so going back
                // or forward keeps the zoom the user had before the step.
                if (_viewModel is DocumentViewModel)
                {
                    ((DocumentViewModel)_viewModel).mode = (this._mode);
                    ((DocumentViewModel)_viewModel).scale = (this._scale);
                }
                ViewModel.UpdateContent(_prevViewModel, useAnimation);
                View.UpdateView();
                _prevViewModel = ViewModel.Clone();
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
        /// <summary>
        /// Set new view model.
        /// </summary>
        /// <param name="viewModel">New view model.</param>
        /// <param name="useAnimation">Animation flag.</param>
        public void SetViewModel(ViewModel viewModel, bool useAnimation = false)
        {
            if (viewModel == null)
                throw new ArgumentNullException();

            _viewModel = viewModel;
            UpdateView(useAnimation);
            // Search highlighting is applied again after each model change.
            ViewModel.HightlightSearchResult();
        }

        private void SetViewModelFromHistory(ViewModel viewModel, bool useAnimation)
        {
            if (viewModel == null)
                throw new ArgumentNullException();

            _viewModel = viewModel;
            UpdateViewFromHistory(useAnimation);
            ViewModel.HightlightSearchResult();
        }
        
        internal Localization.LocalizationManager LocalizationManager
        {
            get
            {
                return _localizationManager;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                if (!Object.ReferenceEquals(_localizationManager, value))
                    _localizationManager = value;
            }
        }

        internal DocumentManager DocumentManager
        {
            get
            {
                return _documentManager;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                if (!Object.ReferenceEquals(_documentManager, value))
                    _documentManager = value;
            }
        }

        /// <summary>
        /// Просмотр предыдущего документа (если он есть).
        /// </summary>
        /// <returns>Имя предыдущего документа. Null если нет предыдущего документа.</returns>
        public string Backward()
        {
            if (!(backwardStack.Count == 0))
            {
                // The current view is pushed only when it is a DocumentViewModel, so leaving a
                // non-document view records nothing to return to.
                if (ViewModel is DocumentViewModel)
                    forwardStack.Push(new ReportState(ViewModel.Clone(), DocumentManager.ReportName,
                        DocumentManager.Document.Id, DocumentManager.Parameters, DocumentManager.Binding));
                ReportState reportState = backwardStack.Pop();

                // Same document id: the stored view model is shown directly. Otherwise the
                // document is rendered again with its saved name, parameters and binding, and the
                // snapshot waits in _currentReportState for RestoreReportState.
                if ((ViewModel is DocumentViewModel) && (DocumentManager.Document.Id == reportState.ReportID))
                {
                    SetViewModelFromHistory(reportState.ViewModel, true);
                }
                else
                {
                    _currentReportState = reportState;
                    DocumentManager.State = DocumentState.Init;
                    DocumentManager.RenderDocument(reportState.Parameters, reportState.ReportName, reportState.Binding);
                }

                // The name is returned in both branches, even while the other document is still to
                // be rendered.
                return reportState.ReportName;
            }

            return null;
        }

        /// <summary>
        /// Просмотр следующего документа (если он есть).
        /// </summary>
        /// <returns>Имя следующего документа. Null если нет следующего документа.</returns>
        public string Forward()
        {
            // Same steps as Backward with the two stacks swapped.
            if (!(forwardStack.Count == 0))
            {
                if (ViewModel is DocumentViewModel)
                    backwardStack.Push(new ReportState(ViewModel.Clone(), DocumentManager.ReportName,
                        DocumentManager.Document.Id, DocumentManager.Parameters, DocumentManager.Binding));
                ReportState reportState = forwardStack.Pop();

                if ((ViewModel is DocumentViewModel) && (DocumentManager.Document.Id == reportState.ReportID))
                {
                    SetViewModelFromHistory(reportState.ViewModel, true);
                }
                else
                {
                    _currentReportState = reportState;
                    DocumentManager.State = DocumentState.Init;
                    DocumentManager.RenderDocument(reportState.Parameters, reportState.ReportName, reportState.Binding);
                }

                return reportState.ReportName;
            }

            return null;
        }

        public void RememberViewModel()
        {
            if (ViewModel is DocumentViewModel)
            {
                // Recording a new state clears forwardStack, so Forward has nothing to go to after
                // fresh navigation.
                backwardStack.Push(new ReportState(ViewModel.Clone(), DocumentManager.ReportName,
                        DocumentManager.Document.Id, DocumentManager.Parameters, DocumentManager.Binding));
                forwardStack.Clear();
            }
        }

        internal void RestoreReportState()
        {
            // A pending snapshot holding a DocumentViewModel is applied once and cleared; in every
            // other case a new ContinuedPageModel is shown.
            if (_currentReportState != null)
                if (_currentReportState.ViewModel is DocumentViewModel)
                {
                    SetViewModelFromHistory(_currentReportState.ViewModel, true);
                    _currentReportState = null;
                    return;
                }

            SetViewModel(new ContinuedPageModel(this), false);
        }

        public bool CanBackward
        {
            get { return !(backwardStack.Count == 0); }
        }

        public bool CanForward
        {
            get { return !(forwardStack.Count == 0); }
        }

        /// <summary>
        /// Очистить историю реализованых отчетов в просмотрщике
        /// </summary>
        public void ClearHistory()
        {
            forwardStack.Clear();
            backwardStack.Clear();
        }

        private Storyboard currentStoryboard;
        public void BeginAnimation(Storyboard storyboard)
        {
            // Only one storyboard runs at a time: starting another stops the previous one first.
            if (currentStoryboard != null) currentStoryboard.Stop();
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

        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public void AddService(Type type, object service)
        {
            // Indexer assignment replaces an earlier service registered under the same type
            // instead of throwing.
            _services[type] = service;
        }

        public T GetService<T>() where T : class
        {
            object service;
            // Lookup uses the exact type key, so a service is found only when T matches the type
            // it was added under; a missing key or an object not of type T gives null.
            if (_services.TryGetValue(typeof(T), out service))
            {
                return service as T;
            }
            else
            {
                return default(T);
            }
        }
    }
}
