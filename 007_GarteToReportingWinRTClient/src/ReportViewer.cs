using GarteTo.WinRT.Viewer;
using Windows.UI.Xaml;

namespace GarteTo.Reporting.WinRT.Client
{
	/// <summary>
	/// Report viewer that shows the reports of the report service found at ServiceUrl.
	/// </summary>
	public class ReportViewer : ReportViewerBase
	{
		/// <summary>
		/// CLR Property ServiceUrl
		/// </summary>
		public static readonly DependencyProperty ServiceUrlProperty =
			DependencyProperty.Register("ServiceUrl", typeof(string), typeof(ReportViewer),
										new PropertyMetadata(null, OnServiceUrlPropertyChanged));

		private SSRSpecificLogicProcessor _specificLogicProcessor = new SSRSpecificLogicProcessor();

		/// <summary>
		/// Address of the report service, e.g. http://server/ReportService.svc
		/// </summary>
		public string ServiceUrl
		{
			get { return (string)GetValue(ServiceUrlProperty); }
			set { SetValue(ServiceUrlProperty, value); }
		}

		private static void OnServiceUrlPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ReportViewer)d)._specificLogicProcessor.ServiceURL = (string)e.NewValue;
		}

		protected override SpecificLogicProcessor GetSpecificLogicProcessor()
		{
			return _specificLogicProcessor;
		}
	}
}
