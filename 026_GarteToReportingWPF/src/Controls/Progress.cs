/*
 * Shows the state of report rendering and lets the user cancel it. A view manager hands itself in
 * through SetViewManager, which decides whether cancelling is offered. Progress then arrives
 * through UpdateProgress and lands in the Text and SubState dependency properties for the template
 * to show. The template's cancel button asks the manager's IReportViewer service to stop
 * rendering. Visual state changes wait until the control has loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GarteTo.Reporting.WPF.Localization;
using GarteTo.Reporting.WPF.Managing;
using GarteTo.Reporting.WPF.Model;
using GarteTo.ReportingServices.Viewer.WPF;

namespace GarteTo.Reporting.WPF.Controls
{
    using System.Windows.Controls.Primitives;

	/// <summary>
	/// Провайдер визуального представления процесса формирования отчета
	/// </summary>
	[TemplateVisualState(GroupName = "CommonStates", Name = "Normal")]
	[TemplatePart(Name = CancelButtonName, Type = typeof(Button))]
	public class Progress : Control, IProgressListener, IViewManagerControl
	{
		#region Constants

		/// <summary>
		/// Name the template must give its cancel button; without a Button of that name the control
		/// still works but offers no way to cancel.
		/// </summary>
		private const string CancelButtonName = "CancelButton";

		#endregion

		#region Variables

		/// <summary>
		/// Set in OnLoaded; until then UpdateVisualState does nothing, so a template applied before
		/// loading gets its visual state only once loading completes.
		/// </summary>
		private bool isLoaded;

		#endregion

        #region DependencyProperties
        
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
		    "Text",
		    typeof (string),
		    typeof (Progress),
		    new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty SubStateProperty = DependencyProperty.Register(
		    "SubState",
		    typeof(string),
		    typeof(Progress),
		    new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty CanCancelProcessProperty = DependencyProperty.Register(
		    "CanCancelProcess",
		    typeof(bool),
		    typeof(Progress),
		    new UIPropertyMetadata(false));

        /// <summary>
        /// Default caption that stays only until OnLoaded replaces it with the localized one.
        /// </summary>
        public static readonly DependencyProperty CancelTextProperty = DependencyProperty.Register(
		    "CancelText",
		    typeof(string),
		    typeof(Progress),
		    new UIPropertyMetadata("Cancel"));
        
        #endregion DependencyProperties
        
        /// <summary>
		/// Конструктор
		/// </summary>
		public Progress()
		{
			// Makes WPF look up the default style keyed by this type, which supplies the template.
			DefaultStyleKey = typeof (Progress);

			Loaded += OnLoaded;
		}

		#region Protected Methods

		/// <summary>
		/// Вызывается при применении шаблона контрола
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The button is optional: when the template lacks it, no handler is attached and
			// cancelling is unreachable from the UI.
			var cancelButton = GetTemplateChild(CancelButtonName) as Button;
			if (cancelButton != null)
				cancelButton.Click += cancelButton_Click;

			UpdateVisualState(false);
		}

		#endregion

		#region Private Methods

		private void cancelButton_Click(object sender, RoutedEventArgs e)
		{
			// Does nothing until SetViewManager has run, or when the manager offers no
			// IReportViewer service.
			if (_viewManager != null)
			{
				IReportViewer view = _viewManager.GetService<IReportViewer>();
				if (view != null)
					view.CancelRendering();
			}
		}
		
		private void UpdateVisualState(bool useTransitions)
        {
            //  Only update if we have actually rendered.
            if (isLoaded)
            {
                VisualStateHelper.GoToState(this, useTransitions, "Normal");
            }
        }

		#endregion Private Methods
		
		#region Public Properties

		/// <summary>
		/// Ссобщение, описывающее процесс
		/// </summary>
		public string Text
		{
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

		/// <summary>
		/// Подробности о процессе
		/// </summary>
		public string SubState
		{
            get { return (string)GetValue(SubStateProperty); }
            set { SetValue(SubStateProperty, value); }
		}

		/// <summary>
		/// Может ли быть отменен процесс
		/// </summary>
		public bool CanCancelProcess
		{
            get { return (bool)GetValue(CanCancelProcessProperty); }
            set { SetValue(CanCancelProcessProperty, value);  }
		}

		
		public string CancelText
		{
            get { return (string)GetValue(CancelTextProperty); }
            set { SetValue(CancelTextProperty, value); }
		}

		#endregion Public Properties

		#region IProgressListener Members

		/// <summary>
		/// Called by the code that reports progress; both lines are replaced together, so a null or
		/// empty subState clears the detail text left from the previous step.
		/// </summary>
		public void UpdateProgress(string state, string subState)
		{
			Text = state;
			SubState = subState;
		}

		#endregion

		#region IViewManagerControl Members

		void IViewManagerControl.SetViewManager(ViewManager manager)
		{
			_viewManager = manager;
			// The manager's CanCancelRendering is copied only at this moment; the control does not
			// follow later changes to it.
			CanCancelProcess = _viewManager.CanCancelRendering;
		}

		#endregion

        #region Nested

        private ViewManager _viewManager;

		#endregion Nested

		# region Event Handlers

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			isLoaded = true;
			UpdateVisualState(false);
			// Runs on every load, so the default "Cancel" caption is replaced by the localized
			// caption each time the control enters the tree.
			CancelText = new LocalizationManager().CancelRenderingButtonCaption;
		}

		# endregion
	}
}
