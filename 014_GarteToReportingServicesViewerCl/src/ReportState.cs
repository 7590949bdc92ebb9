#if SILVERLIGHT
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client
#else
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
	/// <summary>
	/// Pairs a view model with the execution info it belongs to. The values are set only by the
	/// constructors.
	/// </summary>
	public class ReportState
	{
		public ReportState(ViewModel viewModel, ReportExecutionInfo reportExecutionInfo)
		{
			ViewModel = viewModel;
			ReportExecutionInfo = reportExecutionInfo;
		}

		/// <summary>
		/// ToggleItem stays null when the two-argument constructor is used.
		/// </summary>
		public ReportState(ViewModel viewModel, ReportExecutionInfo reportExecutionInfo, string toggleItem): this(viewModel, reportExecutionInfo)
		{
			ToggleItem = toggleItem;
		}

		public ViewModel ViewModel { get; private set; }
		public ReportExecutionInfo ReportExecutionInfo { get; private set; }
		public string ToggleItem { get; private set; }
	}
}
