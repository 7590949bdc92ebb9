/*
 * Pairs a view model with report execution info behind private setters, and defines event
 * arguments carrying a document and a page number.
 */
namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
	using System;
	using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

	public class ReportState
	{
		public ViewModel ViewModel { get; private set; }
		public ReportExecutionInfo ReportExecutionInfo { get; private set; }

		public ReportState(ViewModel viewModel, ReportExecutionInfo reportExecutionInfo)
		{
			ViewModel = viewModel;
			ReportExecutionInfo = reportExecutionInfo;
		}
	}

	public class PageLoadedEventArgs : EventArgs
	{
		public Document Document { get; set; }
		public int PageNumber { get; set; }
	}
}
