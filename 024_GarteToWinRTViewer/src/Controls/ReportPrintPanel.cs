using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.Extenders;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// The print button of the attached viewer, with a progress bar shown while a print job is
	/// prepared.
	/// </summary>
	[TemplatePart(Name = PrintButtonName, Type = typeof(Button))]
	[TemplatePart(Name = ProgressBarName, Type = typeof(ProgressBar))]
	public class ReportPrintPanel : ReportViewerPanel
	{
		private const string PrintButtonName = "PrintButton";
		private const string ProgressBarName = "ProgressBar";

		public static readonly DependencyProperty ProgressBarVisibilityProperty =
			DependencyProperty.Register("ProgressBarVisibility", typeof(bool), typeof(ReportPrintPanel), new PropertyMetadata(false, OnProgressBarVisibilityChanged));

		private Button _printButton;
		private ProgressBar _progressBar;

		public ReportPrintPanel()
		{
			DefaultStyleKey = typeof(ReportPrintPanel);
		}

		/// <summary>
		/// Gets or sets whether the progress bar is shown; showing it starts it from zero.
		/// </summary>
		public bool ProgressBarVisibility
		{
			get { return (bool)GetValue(ProgressBarVisibilityProperty); }
			set { SetValue(ProgressBarVisibilityProperty, value); }
		}

		/// <summary>
		/// Shows how far the print job has come, in percent.
		/// </summary>
		public void UpdateProgressStatus(double progress)
		{
			if (_progressBar != null)
				_progressBar.Value = progress;
		}

		protected override void OnApplyPanelTemplate()
		{
			if (_printButton != null)
				_printButton.Click -= OnPrintButtonClick;
			_printButton = GetTemplateChild(PrintButtonName) as Button;
			if (_printButton != null)
				_printButton.Click += OnPrintButtonClick;
			_progressBar = GetTemplateChild(ProgressBarName) as ProgressBar;
			UpdateProgressBar();
		}

		protected override void AttachReportViewer(ReportViewerBase reportViewer)
		{
			if (_printButton != null && reportViewer.Commands != null)
				_printButton.BindExtendedCommand(reportViewer.Commands.PrintCommand);
		}

		protected override void DetachReportViewer(ReportViewerBase reportViewer)
		{
			if (_printButton != null)
				_printButton.Command = null;
		}

		private void OnPrintButtonClick(object sender, RoutedEventArgs e)
		{
			HideAppBar();
		}

		private static void OnProgressBarVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ReportPrintPanel)d).UpdateProgressBar();
		}

		private void UpdateProgressBar()
		{
			if (_progressBar == null)
				return;
			if (ProgressBarVisibility)
				_progressBar.Value = 0;
			_progressBar.Visibility = ProgressBarVisibility ? Visibility.Visible : Visibility.Collapsed;
		}
	}
}
