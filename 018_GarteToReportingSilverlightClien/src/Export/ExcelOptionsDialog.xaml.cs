/*
 * A ChildWindow that edits Excel export settings held on the ReportViewer passed to its
 * constructor. On Loaded it fills its controls from the viewer's saved ExcelExportOption and sets
 * the localized labels. While the user types, it colours the accuracy and page-range boxes by
 * validity. OK succeeds only when both are valid: it then writes a query-style summary into
 * ExportOptions, stores the settings back on the viewer and closes. Closing by any route
 * re-enables the application's main window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Collections.Generic;

using System.Resources;


namespace GarteTo.Reporting.Silverlight.Client.Export
{
	public partial class ExcelOptionsDialog : ChildWindow
	{
		/// <summary>
		/// These label strings get their values from localization bindings set up in the
		/// constructor. The Loaded handler copies them into the controls once, so a value that
		/// changes after load does not reach the controls.
		/// </summary>
		public static readonly DependencyProperty DocumentOnSheetProperty = DependencyProperty.Register("DocumentOnSheet", typeof(string), typeof(ExcelOptionsDialog), null);
		public static readonly DependencyProperty PagePerSheetProperty = DependencyProperty.Register("PagePerSheet", typeof(string), typeof(ExcelOptionsDialog), null);
		public static readonly DependencyProperty AccuracyProperty = DependencyProperty.Register("Accuracy", typeof(string), typeof(ExcelOptionsDialog), null);
		public static readonly DependencyProperty PageBreaksProperty = DependencyProperty.Register("PageBreaks", typeof(string), typeof(ExcelOptionsDialog), null);
		public static readonly DependencyProperty OkProperty = DependencyProperty.Register("Ok", typeof(string), typeof(ExcelOptionsDialog), null);
		public static readonly DependencyProperty CancelProperty = DependencyProperty.Register("Cancel", typeof(string), typeof(ExcelOptionsDialog), null);
		public static readonly DependencyProperty ExportModeGroupProperty = DependencyProperty.Register("ExportModeGroup", typeof(string), typeof(ExcelOptionsDialog), null);
		/// <summary>
		/// Output of the dialog. It is not bound to localization and stays null until OK passes
		/// validation and fills it.
		/// </summary>
		public static readonly DependencyProperty ExportOptionsProperty = DependencyProperty.Register("ExportOptions", typeof(string), typeof(ExcelOptionsDialog), null);

		private ExcelExportOptions excelExportOptions;
		private ReportViewer reportViewer;

		private bool _pagesRangeFL;
		/// <summary>
		/// Written by ValidateValue and read by accuracy_TextChanged to choose the accuracy text
		/// colour.
		/// </summary>
		private bool _isAccuracyValid;

		public string DocumentOnSheet
		{
			get { return (string)GetValue(DocumentOnSheetProperty); }
			set { SetValue(DocumentOnSheetProperty, value); }
		}

		public string PagePerSheet
		{
			get { return (string)GetValue(PagePerSheetProperty); }
			set { SetValue(PagePerSheetProperty, value); }
		}

		public string Accuracy
		{
			get { return (string)GetValue(AccuracyProperty); }
			set { SetValue(AccuracyProperty, value); }
		}

		public string PageBreaks
		{
			get { return (string)GetValue(PageBreaksProperty); }
			set { SetValue(PageBreaksProperty, value); }
		}

		public string Ok
		{
			get { return (string)GetValue(OkProperty); }
			set { SetValue(OkProperty, value); }
		}

		public string Cancel
		{
			get { return (string)GetValue(CancelProperty); }
			set { SetValue(CancelProperty, value); }
		}

		public string ExportModeGroup
		{
			get { return (string)GetValue(ExportModeGroupProperty); }
			set { SetValue(ExportModeGroupProperty, value); }
		}

		public string ExportOptions
		{
			get { return (string)GetValue(ExportOptionsProperty); }
			set { SetValue(ExportOptionsProperty, value); }
		}

		#region .ctor

		/// <summary>
		/// InitializeComponent has to run before the accuracy and pagesRangeControl lines, because
		/// it creates those named elements.
		/// </summary>
		public ExcelOptionsDialog(ReportViewer reportViewer)
		{
			this.reportViewer = reportViewer;

			InitializeComponent();

			this.Loaded += new RoutedEventHandler(ExcelOptionsDialog_Loaded);
			accuracy.TextChanged += new TextChangedEventHandler(accuracy_TextChanged);			
		
			pagesRangeControl.SetReportViewer(reportViewer);

			// The dialog's Style follows the viewer's ExcelOptionsDialogStyle property.
			this.SetBinding(FrameworkElement.StyleProperty, new System.Windows.Data.Binding("ExcelOptionsDialogStyle") { Source = reportViewer });

			reportViewer.ViewManager.LocalizationManager.SetBinding(this, DocumentOnSheetProperty, "ExcelOptionsDialogDocumentOnSheet");
			reportViewer.ViewManager.LocalizationManager.SetBinding(this, PagePerSheetProperty, "ExcelOptionsDialogPagePerSheet");
			reportViewer.ViewManager.LocalizationManager.SetBinding(this, AccuracyProperty, "ExcelOptionsDialogAccuracy");
			reportViewer.ViewManager.LocalizationManager.SetBinding(this, OkProperty, "ExcelOptionsDialogOK");
			reportViewer.ViewManager.LocalizationManager.SetBinding(this, CancelProperty, "ExcelOptionsDialogCancel");
			reportViewer.ViewManager.LocalizationManager.SetBinding(this, ExportModeGroupProperty, "ExcelOptionsDialogExportModeGroup");
			reportViewer.ViewManager.LocalizationManager.SetBinding(this, TitleProperty, "ExcelOptionsDialogTitle");
			reportViewer.ViewManager.LocalizationManager.SetBinding(this, PageBreaksProperty, "ExcelOptionsDialogPageBreaks");
		}

		#endregion .ctor

		/// <summary>
		/// Runs only on edits to the accuracy box. The page-range colour is refreshed here too, so
		/// it changes only when the accuracy text changes.
		/// </summary>
		private void accuracy_TextChanged(object sender, TextChangedEventArgs e)
		{
			ValidateValue();
			if (!_isAccuracyValid)
			{
				this.accuracy.Foreground = new SolidColorBrush(Colors.Red);
			}
			else
			{
				this.accuracy.Foreground = new SolidColorBrush(Colors.Black);
			}
			if (!pagesRangeControl.IsValid)
			{
				this.pagesRangeControl.pageRange.Foreground = new SolidColorBrush(Colors.Red);
			}
			else
			{
				this.pagesRangeControl.pageRange.Foreground = new SolidColorBrush(Colors.Black);
			}
		}
		
		/// <summary>
		/// Runs on every Loaded. If the viewer has no saved options, the controls keep their markup
		/// defaults.
		/// </summary>
		private void ApplyOption()
		{
			if (reportViewer.ExcelExportOption != null)
			{
				docOnSheet.IsChecked = reportViewer.ExcelExportOption.DocumentOnSheet;
				pagePerSheet.IsChecked = reportViewer.ExcelExportOption.PagePerSheet;
				pagesRangeControl.PageRange = reportViewer.ExcelExportOption.PagesRange;
				accuracy.Text = reportViewer.ExcelExportOption.Accuracy.ToString();
				pageBreaks.IsChecked = reportViewer.ExcelExportOption.WithoutPageBreaks;
			}
		}

		/// <summary>
		/// float.Parse throws on text that does not parse. Its only caller, OKButton_Click, runs it
		/// after ValidateValue has passed.
		/// </summary>
		private void SaveOption()
		{
			if (reportViewer.ExcelExportOption == null)
			{
				reportViewer.ExcelExportOption = new ExcelExportOptions();
			}
			reportViewer.ExcelExportOption.Accuracy = float.Parse(accuracy.Text);
			reportViewer.ExcelExportOption.PagesRange = pagesRangeControl.PageRange;
			// An unchecked or indeterminate (null) checkbox counts as false.
			reportViewer.ExcelExportOption.DocumentOnSheet = docOnSheet.IsChecked.HasValue && docOnSheet.IsChecked.Value;
			// PagePerSheet is always stored as the inverse of DocumentOnSheet, whatever the
			// pagePerSheet checkbox shows.
			reportViewer.ExcelExportOption.PagePerSheet = !reportViewer.ExcelExportOption.DocumentOnSheet;
			reportViewer.ExcelExportOption.WithoutPageBreaks = pageBreaks.IsChecked.GetValueOrDefault(false);
		}

		/// <summary>
		/// Saved options are applied before the labels are copied.
		/// </summary>
		private void ExcelOptionsDialog_Loaded(object sender, RoutedEventArgs e)
		{
			ApplyOption();

			docOnSheet.Content = DocumentOnSheet;
			pagePerSheet.Content = PagePerSheet;			
			accuracyText.Text = Accuracy;
			OKButton.Content = Ok;
			CancelButton.Content = Cancel;
			exportModeGroup.Header = ExportModeGroup;
			pageBreaks.Content = PageBreaks;
		}

		private void OKButton_Click(object sender, RoutedEventArgs e)
		{
			// If either check fails, nothing happens and the dialog stays open. The red colouring
			// from the TextChanged handler is the only feedback.
			if ( ValidateValue() && pagesRangeControl.IsValid)
			{
				// The accuracy text goes in as typed, and the bool prints as True or False. For
				// example, range "1-3", document-on-sheet checked, accuracy "1" and page breaks
				// unchecked give "pr=1-3&em=1&ac=1&pb=False".
				this.ExportOptions = string.Format("pr={0}&em={1}&ac={2}&pb={3}", pagesRangeControl.PageRange,
					(docOnSheet.IsChecked.HasValue && docOnSheet.IsChecked.Value) ? 1 : 0,
					accuracy.Text, pageBreaks.IsChecked.GetValueOrDefault(false));
				SaveOption();
				// Setting DialogResult closes the ChildWindow, which leads to OnClosed.
				this.DialogResult = true;
			}
		}

		/// <summary>
		/// Checks only that the accuracy text parses as a float, with no range limits, so a
		/// negative value or zero passes. Empty text fails. _isAccuracyValid keeps the result for
		/// colouring.
		/// </summary>
		private bool ValidateValue()
		{
			// The return value always equals the new value of _isAccuracyValid.
			bool retVal = true;
			float accuracyTest;

			if (float.TryParse(accuracy.Text, out accuracyTest))
			{
				_isAccuracyValid = true;
			}
			else
			{
				_isAccuracyValid = false;
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// The viewer's saved options are left unchanged, and ExportOptions keeps whatever value it
		/// had.
		/// </summary>
		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}

		/// <summary>
		/// Runs after OK or Cancel alike, so the main window's IsEnabled is set back to true either
		/// way.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			Application.Current.MainWindow.SetValue(Control.IsEnabledProperty, true);
		}
	}
}
