/*
 * Keeps the current view model, the active tool, a registry of services keyed by type, and
 * back/forward navigation history for a report view. SetViewModel and the Tool setter both end in
 * UpdateView. UpdateView lets the model update its content against a clone of the previously shown
 * model, refreshes the IView, then stores a fresh clone for the next comparison. History entries
 * are ReportState snapshots pushed by RememberViewModel, Backward and Forward. Restoring an entry
 * goes through SetViewModelFromHistory, which writes the last shown zoom mode and scale into the
 * restored model, so moving through history keeps the current zoom.
 */
using System;
using System.Collections.Generic;
using GarteTo.Reporting.WPF.Managing;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows;
using GarteTo.Reporting.WPF.Localization;
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Model;
using GarteTo.Reporting.WPF.Presentation;
using GarteTo.Reporting.WPF.Utils;
using System.Windows.Controls.Primitives;
using GarteTo.Reporting.WPF.Presentation.Tools;

namespace GarteTo.Reporting.WPF.Managing
{
	class ViewManager : IDisposable
	{
		private GarteTo.Reporting.WPF.Presentation.Tools.Tool _tool = new DisabledTool ();
		private ViewModel _viewModel;
		private ViewModel _prevViewModel;
		private IPerformanceSettings _performanceSettings;
		/// <summary>
		/// Last zoom mode and scale of a DocumentViewModel shown by UpdateView.
		/// UpdateViewFromHistory writes them into restored models.
		/// </summary>
		internal ZoomMode _mode;
		internal double _scale = 1.0;
		private LocalizationManager _localizationManager;
		/// <summary>
		/// RememberViewModel pushes onto the backward stack and empties the forward stack; Backward
		/// and Forward move the current view between the two stacks.
		/// </summary>
		private readonly Stack<ReportState> backwardStack = new Stack<ReportState> ();
		private readonly Stack<ReportState> forwardStack = new Stack<ReportState>();
        private DocumentManager _documentManager;
        private ReportState _currentReportState;
        /// <summary>
        /// Holds one instance per exact Type key; AddService overwrites an existing entry.
        /// </summary>
        private readonly Dictionary<Type , object> _services = new Dictionary<Type , object>();
        private Storyboard currentStoryboard;

		internal ViewManager (IPerformanceSettings performanceSettings)
		{
			// Starting with an EmptyModel means ViewModel is never null before the first
			// SetViewModel.
			this._viewModel = new EmptyModel (this);
			this._tool = new DisabledTool ();
			this._performanceSettings = performanceSettings;
		}

		public IView View
		{
			get;
			set;
		}

		public Presentation.Tools.Tool Tool
		{
			get
			{
				return _tool;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException ();
				// Assigning the tool that is already active does nothing. A different tool
				// triggers a non-animated view update and then notifies the view.
				if (value != _tool)
				{
					_tool = value;
					UpdateView (false);
					OnToolChanges ();
				}
			}
		}

		public ViewModel ViewModel
		{
			get { return this._viewModel; }
		}

		public void UpdateView (bool useAnimation)
		{
			// Without a view or content layer nothing happens and _prevViewModel keeps its old
			// clone, so the next update still compares against the last model actually shown.
			if (this.View != null && this.View.ContentLayer != null)
			{
				this.ViewModel.UpdateContent (this._prevViewModel, useAnimation);
				this.View.UpdateView ();
				// The clone is taken after the update so the next UpdateContent receives the state
				// as it was displayed.
				this._prevViewModel = this.ViewModel.Clone ();

				if (this._viewModel is DocumentViewModel)
				{
					this._mode = ((DocumentViewModel)this._viewModel).mode;
					this._scale = ((DocumentViewModel)this._viewModel).scale;
				}
			}
		}

		private void OnToolChanges ()
		{
			if (View != null)
				View.OnToolChanged ();
		}

		private void UpdateViewFromHistory (bool useAnimation)
		{
			if (this.View != null && this.View.ContentLayer != null)
			{
				if (this._viewModel is DocumentViewModel)
				{
					((DocumentViewModel)this._viewModel).mode = this._mode;
					((DocumentViewModel)this._viewModel).scale = this._scale;
				}

				this.ViewModel.UpdateContent (this._prevViewModel, useAnimation);
				this.View.UpdateView ();
				this._prevViewModel = this.ViewModel.Clone ();
			}
		}

		public void PrintNotFound ()
		{
			((ReportViewer)this.GetService<IReportViewer> ()).ShowTextNotFoundBalloon ();
		}

		public void FocusSearchTextBox ()
		{
			((ReportViewer)this.GetService<IReportViewer> ()).FocusSearchTextBox ();
		}

		public void SetViewModel (ViewModel viewModel, bool useAnimation)
		{
			if (viewModel == null)
				throw new ArgumentNullException ();

			this._viewModel = viewModel;
			// Models that disable tools get a DisabledTool. Otherwise a DisabledTool is swapped
			// for a PanTool, while any other active tool is kept.
			if (this._viewModel.ToolsShoudBeDisabled ())
				this.Tool = new DisabledTool ();
			else if (this.Tool is DisabledTool)
				this.Tool = new PanTool (this);
			this.UpdateView (useAnimation);
			this.ViewModel.HightlightSearchResult ();
		}

		private void SetViewModelFromHistory (ViewModel viewModel, bool useAnimation)
		{
			if (viewModel == null)
				throw new ArgumentNullException ();

			this._viewModel = viewModel;
			this.UpdateViewFromHistory (useAnimation);
			this.ViewModel.HightlightSearchResult ();
		}

		internal LocalizationManager LocalizationManager
		{
			get
			{
				return this._localizationManager;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException ();
				if (_localizationManager != value)
					this._localizationManager = value;
			}
		}

		internal DocumentManager DocumentManager
		{
			get
			{
				return this._documentManager;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException ();
				if (this._documentManager != value)
					this._documentManager = value;
			}
		}

		public string Backward ()
		{
			// Returns an empty string when a step was taken and null when there was no history.
			// The current view is saved to the forward stack only if it is a DocumentViewModel.
			if (this.backwardStack.Count != 0)
			{
				if (this.ViewModel is DocumentViewModel)
					this.forwardStack.Push (
						new ReportState (this.ViewModel.Clone (),
						this.DocumentManager.Document.ReportDocument, this.DocumentManager.Parameters));

				ReportState state = this.backwardStack.Pop ();

				// The popped entry is applied only when the current model is a document view
				// showing the same report document; otherwise the entry is dropped without
				// changing the view.
				if (this.ViewModel is DocumentViewModel &&
					this.DocumentManager.Document.ReportDocument == state.ReportName)
					this.SetViewModelFromHistory (state.ViewModel, true);

				return "";
			}
			return null;
		}

		public string Forward ()
		{
			// Mirrors Backward with the two stacks swapped.
			if (this.forwardStack.Count != 0)
			{
				if (this.ViewModel is DocumentViewModel)
					this.backwardStack.Push (
						new ReportState (this.ViewModel.Clone (),
						this.DocumentManager.Document.ReportDocument, this.DocumentManager.Parameters));

				ReportState state = this.forwardStack.Pop ();

				if (this.ViewModel is DocumentViewModel &&
					this.DocumentManager.Document.ReportDocument == state.ReportName)
					this.SetViewModelFromHistory (state.ViewModel, true);

				return "";
			}
			return null;
		}

		/// <summary>
		/// Callers invoke this before a jump so Backward can return to the pre-jump view. Like
		/// browser history, a new jump discards the forward entries.
		/// </summary>
		public void RememberViewModel ()
		{
			if (this.ViewModel is DocumentViewModel)
			{
				this.backwardStack.Push (
					new ReportState(this.ViewModel.Clone(), this.DocumentManager.Document.ReportDocument, this.DocumentManager.Parameters));
				this.forwardStack.Clear();
			}
		}

		internal void RestoreReportState()
		{
			// A saved document state is applied once and then cleared; without one, a new
			// ContinuedPageModel is shown without animation.
			if (this._currentReportState != null && this._currentReportState.ViewModel is DocumentViewModel)
			{
				this.SetViewModelFromHistory(this._currentReportState.ViewModel, true);
				this._currentReportState = null;
			}
			else
			{
                this.SetViewModel(new ContinuedPageModel(this, this._performanceSettings), false);
			}
		}

		/// <summary>
		/// Ãåòòåð, âîçâðàùàþùèé îáúåêò, ðåàëèçóþùèé èíòåðôåéñ IPerformanceSettings.
		/// Ïðè íåîáõîäèìîñòè íàñòðîéêè ñâîéñòâ îáúåêòà, ñëåäóåò îáðàòèòüñÿ
		/// ê åãî (îáúåêòà) ìåòîäàì.
		/// </summary>
		public IPerformanceSettings PerformanceSettings
		{
			get { return this._performanceSettings; }
		}

		public bool CanBackward
		{
			get { return (this.backwardStack.Count != 0); }
		}

		public bool CanForward
		{
			get { return (this.forwardStack.Count != 0); }
		}

		public void ClearHistory ()
		{
			this.forwardStack.Clear ();
			this.backwardStack.Clear ();
		}

        public void BeginAnimation(Storyboard storyboard)
		{
            // Stopping the previous storyboard ensures at most one animation runs at a time.
            if (this.currentStoryboard != null)
			{
                this.currentStoryboard.Stop();
			}

            this.currentStoryboard = storyboard;
            this.currentStoryboard.Begin();
		}

        public void StopAnimation()
        {
            if (this.currentStoryboard != null)
            {
                this.currentStoryboard.Stop();
                this.currentStoryboard = null;
            }
        }

        public void AddService(Type type, object service)
        {
            this._services[type] = service;
        }

        /// <summary>
        /// Returns null when nothing is registered under exactly typeof(T) or when the stored
        /// object is not a T. A service registered under a derived type is not found by its base
        /// type.
        /// </summary>
        public T GetService<T>() where T : class
        {
            object value;
            if (this._services.TryGetValue(typeof(T) , out value))
            {
                return value as T;
            }
            return default(T);
        }

        public void Dispose()
        {
            // Only the document manager is disposed; services and storyboards are left as they
            // are.
            if (this._documentManager != null)
            {
                this._documentManager.Dispose();
            }
        }


		internal void UnbindViewModels ()
		{
			// Clears the DataContext of PagePresenter children only. View itself must be non-null
			// here.
			if (this.View.ContentLayer != null)
				foreach (FrameworkElement child in this.View.ContentLayer.Children)
				{
					var pagePresenter = child as Presentation.PagePresenter;
					if (pagePresenter != null)
						pagePresenter.DataContext = null;
				}
		}


		public bool CanCancelRendering
		{
			get
			{
                IReportViewer service = this.GetService<IReportViewer> ();
                // Reports false when no IReportViewer service is registered.
                return service != null && service.CanCancelRendering;
			}
		}
	}
}
