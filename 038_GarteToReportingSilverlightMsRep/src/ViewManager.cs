/*
 * Coordinates the viewer: it owns the current ViewModel, the active Tool, a type-keyed service
 * registry, the running storyboard and the back/forward history of views. Changing the model or
 * tool goes through UpdateView, which updates content against the previous snapshot, redraws the
 * View and takes a new snapshot. Each history entry pairs a cloned model with the
 * DocumentManager's ExecutionInfo. An entry from the same execution is shown at once; one from
 * another execution reloads the report, and RestoreReportState applies the saved model afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using GarteTo.Reporting.Silverlight.MsReporting.Client.Fonts;
using GarteTo.Reporting.Silverlight.MsReporting.Client.Localization;
using System.Windows;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class ViewManager
	{
		#region Поля

		/// <summary>
		/// Browser-like histories: RememberViewModel pushes onto the back stack and clears the
		/// forward stack.
		/// </summary>
		readonly Stack<ReportState> backwardStack = new Stack<ReportState>();
		readonly Stack<ReportState> forwardStack = new Stack<ReportState>();

        private ViewModel _viewModel;
        /// <summary>
        /// Clone of the model as last drawn. UpdateContent compares against it; it is null before
        /// the first draw.
        /// </summary>
        private ViewModel _prevViewModel;
        private Tool _tool = new DisabledTool();
        /// <summary>
        /// Zoom mode and scale copied from the last drawn DocumentViewModel and written into models
        /// restored from history.
        /// </summary>
        internal ZoomMode _mode;
        internal double _scale = 1;
		private LocalizationManager localizationManager;
        private DocumentManager documentManager;

        private ReportState _currentReportState;

		Storyboard currentStoryboard;
		readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

		#endregion

		#region Конструкторы

		internal ViewManager()
		{
		    _viewModel = new EmptyModel(this);
		    _tool = new DisabledTool();
		}

		#endregion

		#region Свойства

		public IView View { get; set; }

		public Tool Tool
		{
			get { return _tool; }

			set
			{
				// Null throws and assigning the same tool does nothing; a new tool refreshes the
				// view without animation.
				if (value == null)
					throw new ArgumentNullException();

			    if (value == _tool)
			        return;
			    _tool = value;
			    UpdateView(false);
			}
		}

		public ViewModel ViewModel
		{
			get { return _viewModel; }
		}

		public FontsManager FontsManager
		{
            get { return documentManager.FontsManager; }
		}
        
        #endregion

		#region Методы

		/// <summary>
		/// Заставляет вид обновить свою информацию
		/// </summary>
		public void UpdateView(bool useAnimation)
		{
            // Nothing happens until a View with a ContentLayer is attached, so the snapshot and
            // zoom values are taken only when drawing happens.
            if (View != null && View.ContentLayer != null)
            {
                ViewModel.UpdateContent(_prevViewModel, useAnimation);
                View.UpdateView();
                _prevViewModel = ViewModel.Clone();

                if (_viewModel is DocumentViewModel)
                {
                    this._mode = (_viewModel as DocumentViewModel)._mode;
                    this._scale = (_viewModel as DocumentViewModel)._scale;
                }
            }
		}

        /// <summary>
        /// Unlike UpdateView, it writes the manager's mode and scale into the restored model before
        /// drawing, so moving back or forward keeps the current zoom instead of the zoom saved in
        /// the entry.
        /// </summary>
        private void UpdateViewFromHistory(bool useAnimation)
        {
            if (View != null && View.ContentLayer != null)
            {
                // Повновляем Mode и Scale для вновь созданной модели
                if (_viewModel is DocumentViewModel)
                {
                    (_viewModel as DocumentViewModel)._mode = this._mode;
                    (_viewModel as DocumentViewModel)._scale = this._scale;
                }

                ViewModel.UpdateContent(_prevViewModel, useAnimation);
                View.UpdateView();
                _prevViewModel = ViewModel.Clone();
            }
        }

		/// <summary>
		/// Casts the registered IReportViewer to ReportViewer and puts the localized not-found
		/// message in its SearchText.
		/// </summary>
		public void PrintNotFound()
		{
            ((ReportViewer)GetService<IReportViewer>()).SearchText = LocalizationManager.SearchNotFound;
		}

		/// <summary>
		/// Изменить состояние модели
		/// </summary>
		public void SetViewModel(ViewModel viewModel, bool useAnimation)
		{
			if (viewModel == null)
				throw new ArgumentNullException();

            _viewModel = viewModel;
            UpdateView(useAnimation);
            // Search highlighting is applied again after every model change.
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

        internal LocalizationManager LocalizationManager
        {
            get { return localizationManager; }

            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                if (localizationManager == value)
                    return;
                localizationManager = value;

            }
        }

        internal DocumentManager DocumentManager
        {
            get { return documentManager; }

            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                if (documentManager == value)
                    return;
                documentManager = value;

            }
        }

        /// <summary>
        /// Вернуться в предыдущее состояние
        /// </summary>
        public void Backward()
        {
            if (backwardStack.Count == 0)
                return;
            
            // The current view is saved for Forward only when it is a document view; other models
            // are not kept.
            bool isDocumentModel = ViewModel is DocumentViewModel;
            if (isDocumentModel)
                forwardStack.Push(new ReportState(ViewModel.Clone(), DocumentManager.ExecutionInfo));

            // An entry from the same execution is shown directly. Otherwise it is held in
            // _currentReportState and the report is reloaded from its ExecutionInfo, and
            // RestoreReportState completes the switch.
            ReportState reportState = backwardStack.Pop();

            // Если модель являеться документом
            if (isDocumentModel && DocumentManager.ExecutionInfo == reportState.ReportExecutionInfo)
            {
                SetViewModelFromHistory(reportState.ViewModel, true);
            }
            else
            {
                _currentReportState = reportState;
                DocumentManager.State = DocumentState.Init;
                DocumentManager.ReceiveExecutionInfo(reportState.ReportExecutionInfo, null);
            }
        }

		/// <summary>
		/// Повторить обратное действие
		/// </summary>
		public void Forward()
		{
            // Mirror of Backward with the two stacks swapped.
            if (forwardStack.Count == 0)
				return;

			bool isDocumentModel = ViewModel is DocumentViewModel;
			if (isDocumentModel)
                backwardStack.Push(new ReportState(ViewModel.Clone(), DocumentManager.ExecutionInfo));

            ReportState reportState = forwardStack.Pop();

			// Если модель являеться документом
			if (isDocumentModel && DocumentManager.ExecutionInfo == reportState.ReportExecutionInfo)
            {
                SetViewModelFromHistory(reportState.ViewModel, true);
            }
            else
            {
                _currentReportState = reportState;
                DocumentManager.State = DocumentState.Init;
                DocumentManager.ReceiveExecutionInfo(reportState.ReportExecutionInfo, null);
            }
		}

		/// <summary>
		/// Запомнить состояние модели
		/// </summary>
        public void RememberViewModel()
		{
			if (ViewModel is DocumentViewModel)
			{
				backwardStack.Push(new ReportState(ViewModel.Clone(), DocumentManager.ExecutionInfo));
				forwardStack.Clear();
			}
		}

        /// <summary>
        /// After a reload, applies the held history model once and clears it; if there is none, a
        /// new ContinuedPageModel is shown.
        /// </summary>
        internal void RestoreReportState()
        {
            if (_currentReportState != null && _currentReportState.ViewModel is DocumentViewModel)
            {
                SetViewModelFromHistory(_currentReportState.ViewModel, true);
                _currentReportState = null;
            }
            else
            {
                SetViewModel(new ContinuedPageModel(this), false);
            }
        }

		public bool CanBackward
		{
			get { return backwardStack.Count != 0; }
		}

		public bool CanForward
		{
			get { return forwardStack.Count != 0; }
		}

		public void ClearHistory()
		{
			forwardStack.Clear();
			backwardStack.Clear();
		}

		public void BeginAnimation(Storyboard storyboard)
		{
			// Starting a storyboard stops the previous one, so at most one runs through this
			// manager.
			if (currentStoryboard != null)
				currentStoryboard.Stop();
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

		public T GetService<T>() where T: class
		{
			// Uses the dictionary indexer, so an unregistered type throws KeyNotFoundException; a
			// registered object of another type yields null.
			return services[typeof(T)] as T;
		}
        #endregion
    }
}
