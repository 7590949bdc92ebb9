/*
 * Pairs a ViewModel with a ReportExecutionInfo and an optional toggle item string. All three are
 * set only in the constructors and are read-only afterwards.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    using GarteTo.ReportingServices.Viewer.Client.ReportService;

    public class ReportState
    {
        public ReportState(ViewModel viewModel, ReportExecutionInfo reportExecutionInfo)
        {
            ViewModel = viewModel;
            ReportExecutionInfo = reportExecutionInfo;
        }

        /// <summary>
        /// Chains to the two-argument constructor and then adds the toggle item. With the other
        /// constructor, ToggleItem stays null.
        /// </summary>
        public ReportState(ViewModel viewModel, ReportExecutionInfo reportExecutionInfo, string toggleItem)
            : this(viewModel, reportExecutionInfo)
        {
            ToggleItem = toggleItem;
        }
        
        public ViewModel ViewModel { get; private set; }

        public ReportExecutionInfo ReportExecutionInfo { get; private set; }

        public string ToggleItem { get; private set; }
    }
}
