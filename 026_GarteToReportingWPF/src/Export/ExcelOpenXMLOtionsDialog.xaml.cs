/*
 * Modal dialog that gathers Excel Open XML export settings for a ReportViewer. The constructor
 * fills the resolution list and binds the style and localized label text from the viewer. Loaded
 * hooks up the template's drag area and close button. When OK is pressed with a valid page range,
 * the choices are written into the viewer's shared ExcelOpenXMLExportOtion object and copied into
 * a new ExportOptions instance on the dialog, which then closes with a true result. Cancel closes
 * it with false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GarteTo.Reporting.WPF.Controls;
using System.Windows.Input;

namespace GarteTo.Reporting.WPF.Export
{
	public partial class ExcelOpenXMLOtionsDialog : Window
	{
		/// <summary>
		/// Holds the options built by SetExportOptions; it is registered with no metadata, so it
		/// stays null until OK succeeds.
		/// </summary>
		public static readonly DependencyProperty ExportOptionsProperty =
			DependencyProperty.Register(
				"ExportOptions",
				typeof(ExcelOpenXMLExportOtions),
				typeof(ExcelOpenXMLOtionsDialog),
				null
			);

		public ExcelOpenXMLExportOtions ExportOptions
		{
			get { return (ExcelOpenXMLExportOtions)GetValue(ExportOptionsProperty); }
			set { SetValue(ExportOptionsProperty, value); }
		}

		/// <summary>
		/// This and the following string properties hold localized label text; Localize binds them
		/// to the viewer's localization manager and copies their values onto the controls.
		/// </summary>
		public static readonly DependencyProperty OkProperty =
			DependencyProperty.Register(
				"Ok",
				typeof(string),
				typeof(ExcelOpenXMLOtionsDialog),
				null);

		public string Ok
		{
			get { return (string)GetValue(OkProperty); }
			set { SetValue(OkProperty, value); }
		}

		public static readonly DependencyProperty CancelProperty =
			DependencyProperty.Register(
				"Cancel",
				typeof(string),
				typeof(ExcelOpenXMLOtionsDialog),
				null);

		public string Cancel
		{
			get { return (string)GetValue(CancelProperty); }
			set { SetValue(CancelProperty, value); }
		}

		public static readonly DependencyProperty OnOnePageProperty =
			DependencyProperty.Register(
				"OnOneSheet",
				typeof(string),
				typeof(ExcelOpenXMLOtionsDialog),
				null);

		public string OnOneSheet
		{
			get { return (string)GetValue(OnOnePageProperty); }
			set { SetValue(OnOnePageProperty, value); }
		}

		public static readonly DependencyProperty WithoutPageDelemitersProperty =
			DependencyProperty.Register(
				"WithoutPageDelimiters",
				typeof(string),
				typeof(ExcelOpenXMLOtionsDialog),
				null);

		public string WithoutPageDelimiters
		{
			get { return (string)GetValue(WithoutPageDelemitersProperty); }
			set { SetValue(WithoutPageDelemitersProperty, value); }
		}

		public static readonly DependencyProperty OpenAfterProperty =
			DependencyProperty.Register(
				"OpenAfter",
				typeof(string),
				typeof(ExcelOpenXMLOtionsDialog),
				null);

		public string OpenAfter
		{
			get { return (string)GetValue(OpenAfterProperty); }
			set { SetValue(OpenAfterProperty, value); }
		}

		public static readonly DependencyProperty PictureQualityProperty =
			DependencyProperty.Register(
				"PictureQuality",
				typeof(string),
				typeof(ExcelOpenXMLOtionsDialog),
				null);

		public string PictureQuality
		{
			get { return (string)GetValue(PictureQualityProperty); }
			set { SetValue(PictureQualityProperty, value); }
		}

		public static readonly DependencyProperty CustomResolutionProperty =
			DependencyProperty.Register(
				"CustomResolution",
				typeof(string),
				typeof(ExcelOpenXMLOtionsDialog),
				null);

		public string CustomResolution
		{
			get { return (string)GetValue(CustomResolutionProperty); }
			set { SetValue(CustomResolutionProperty, value); }
		}

		public static readonly DependencyProperty ImageSettingsProperty =
			DependencyProperty.Register(
				"ImageSettings",
				typeof(string),
				typeof(ExcelOpenXMLOtionsDialog),
				null);

		public string ImageSettings
		{
			get { return (string)GetValue(ImageSettingsProperty); }
			set { SetValue(ImageSettingsProperty, value); }
		}

		public static readonly DependencyProperty PageRenderProperty =
			DependencyProperty.Register(
				"PageRender",
				typeof(string),
				typeof(ExcelOpenXMLOtionsDialog),
				null);

		public string PageRender
		{
			get { return (string)GetValue(PageRenderProperty); }
			set { SetValue(PageRenderProperty, value); }
		}

		/// <summary>
		/// Viewer that owns this dialog. It supplies the style, the localization manager, the page
		/// range control's context and the shared options object that OK overwrites.
		/// </summary>
		ReportViewer _reportViewer;

		/// <summary>
		/// Builds a fresh options object from the current control states. PictureQuality is the
		/// slider value times ten, truncated: a slider at 7.59 gives 75. An indeterminate (null)
		/// checkbox counts as unchecked.
		/// </summary>
		void SetExportOptions()
		{
			int resolution = 0;
			// If the selected item's text is not an integer, TryParse leaves resolution at 0, the
			// viewer's stored resolution is not touched here, and the new options still get 0.
			if (int.TryParse(_resolutionList.SelectedValue.ToString(), out resolution))
			{
				_reportViewer.ExcelOpenXMLExportOtion.Resolution = resolution;
			}
			ExportOptions = new ExcelOpenXMLExportOtions
								{
									PagesRange = _pagesRangeControl.PageRange,
									PictureQuality = (int)(_qualitySlider.Value * 10),
									Resolution = resolution,
									ExportInOnePage = _exportInOnePageCheckBox.IsChecked.HasValue && _exportInOnePageCheckBox.IsChecked.Value,
									WithoutPageDelimiters = _exportWithoutPageDelimiters.IsChecked.HasValue && _exportWithoutPageDelimiters.IsChecked.Value,
									OpenAfter = _openAfterCheckBox.IsChecked.HasValue && _openAfterCheckBox.IsChecked.Value
								};
		}

		/// <summary>
		/// The named controls exist only after InitializeComponent, so the page range control and
		/// resolution list are set up after it.
		/// </summary>
		public ExcelOpenXMLOtionsDialog(ReportViewer reportViewer)
		{
			_reportViewer = reportViewer;
			InitializeComponent();
			_pagesRangeControl.SetReportViewer(_reportViewer);
			// The dialog's Style follows the viewer's XlsxOptionsDialogStyle property.
			Binding binding = new Binding("XlsxOptionsDialogStyle");
			binding.Source = reportViewer;
			SetBinding(StyleProperty, binding);
			// Template parts are only found once the template is applied, so they are wired on
			// Loaded rather than here.
			Loaded += new RoutedEventHandler(ExcelOpenXMLOtionsDialog_Loaded);
			_resolutionList.Items.Add(new ImageResolutionValue(96));
			_resolutionList.Items.Add(new ImageResolutionValue(120));
			_resolutionList.Items.Add(new ImageResolutionValue(150));
			_resolutionList.Items.Add(new ImageResolutionValue(200));
			_resolutionList.Items.Add(new ImageResolutionValue(300));
			_resolutionList.Items.Add(new ImageResolutionValue(600));

			// Index 1 preselects the 120 entry as the default resolution.
			_resolutionList.SelectedIndex = 1;

			// Runs last so the labelled controls already exist.
			Localize();
		}

		void ExcelOpenXMLOtionsDialog_Loaded(object sender, RoutedEventArgs e)
		{
			// If the template has no part with this name, FindName yields null and that hook is
			// skipped.
			UIElement chrome = Template.FindName("Chrome", this) as UIElement;
			if (chrome != null)
				chrome.MouseLeftButtonDown += new MouseButtonEventHandler(chrome_MouseLeftButtonDown);

			Button closeButton = Template.FindName("CloseButton", this) as Button;
			if (closeButton != null)
				closeButton.Click += new RoutedEventHandler(closeButton_Click);
		}

		void chrome_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// DragMove moves the window while the left button is held on the chrome.
			DragMove();
		}

		void closeButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Each binding ties a dialog property to a localization key. The values are then copied to
		/// the controls once, so the controls show the text the properties hold when this runs.
		/// </summary>
		void Localize()
		{
			_reportViewer.ViewManager.LocalizationManager.SetBinding(this, CancelProperty, "XlsxOptionsDialogCancel");
			_reportViewer.ViewManager.LocalizationManager.SetBinding(this, OkProperty, "XlsxOptionsDialogOK");
			_reportViewer.ViewManager.LocalizationManager.SetBinding(this, OnOnePageProperty, "XlsxOptionsDialogOnOnePage");
			_reportViewer.ViewManager.LocalizationManager.SetBinding(this, WithoutPageDelemitersProperty, "XlsxOptionsDialogWithoutPageDelemiters");
			_reportViewer.ViewManager.LocalizationManager.SetBinding(this, OpenAfterProperty, "CommonDialogOpenAfter");
			_reportViewer.ViewManager.LocalizationManager.SetBinding(this, PictureQualityProperty, "XlsxOptionsDialogPictureQuality");
			_reportViewer.ViewManager.LocalizationManager.SetBinding(this, CustomResolutionProperty, "XlsxOptionsDialogCustomResolution");
			_reportViewer.ViewManager.LocalizationManager.SetBinding(this, ImageSettingsProperty, "XlsxOptionsDialogImageSettings");
			_reportViewer.ViewManager.LocalizationManager.SetBinding(this, PageRenderProperty, "XlsxOptionsDialogPageRender");
			_reportViewer.ViewManager.LocalizationManager.SetBinding(this, TitleProperty, "XlsxOptionsDialogTitle");

			OKButton.Content = Ok;
			CancelButton.Content = Cancel;
			_exportInOnePageCheckBox.Content = OnOneSheet;
			_exportWithoutPageDelimiters.Content = WithoutPageDelimiters;
			_openAfterCheckBox.Content = OpenAfter;
			_pictureQuality.Content = PictureQuality;
			_customResolution.Content = CustomResolution;
			_imageSettings.Header = ImageSettings;
			_pageRender.Header = PageRender;


		}

		/// <summary>
		/// With an invalid page range nothing happens and the dialog stays open. Otherwise the
		/// viewer's options object is created if missing and overwritten field by field, then
		/// SetExportOptions mirrors the same values into ExportOptions.
		/// </summary>
		private void OKButton_Click(object sender, RoutedEventArgs e)
		{
			if (_pagesRangeControl.IsValid)
			{
				if (_reportViewer.ExcelOpenXMLExportOtion == null)
					_reportViewer.ExcelOpenXMLExportOtion = new ExcelOpenXMLExportOtions();

				_reportViewer.ExcelOpenXMLExportOtion.ExportInOnePage = _exportInOnePageCheckBox.IsChecked.HasValue && _exportInOnePageCheckBox.IsChecked.Value;
				_reportViewer.ExcelOpenXMLExportOtion.WithoutPageDelimiters = _exportWithoutPageDelimiters.IsChecked.HasValue && _exportWithoutPageDelimiters.IsChecked.Value;
				_reportViewer.ExcelOpenXMLExportOtion.OpenAfter = _openAfterCheckBox.IsChecked.HasValue && _openAfterCheckBox.IsChecked.Value;
				int resolution = 0;
				// A non-numeric selection stores 0 as the resolution.
				_reportViewer.ExcelOpenXMLExportOtion.Resolution = int.TryParse(_resolutionList.SelectedValue.ToString(), out resolution) ? resolution : 0;
				_reportViewer.ExcelOpenXMLExportOtion.PictureQuality = (int)(_qualitySlider.Value * 10);
				_reportViewer.ExcelOpenXMLExportOtion.PagesRange = _pagesRangeControl.PageRange;
				SetExportOptions();
				// Setting DialogResult closes a dialog shown with ShowDialog and makes that call
				// return true.
				DialogResult = true;
			}
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			// Closes a modal dialog with a false result; neither the viewer's options nor
			// ExportOptions are changed.
			DialogResult = false;
		}
	}
}
