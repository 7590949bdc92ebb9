namespace GarteTo.ReportingServices.Viewer.Client.ReportService
{
    using System.Threading;

    /// <summary>
    /// The client's side of a report execution; its data contract is the WinRT viewer's
    /// (ReportServiceDataContracts.cs).
    /// </summary>
    public partial class ReportExecutionInfo
    {
        /// <summary>
        /// The language of the execution's parameter values: every request of the client carries
        /// its UI culture.
        /// </summary>
        public string AcceptLanguage
        {
            get { return Thread.CurrentThread.CurrentUICulture.Name; }
        }
    }
}
