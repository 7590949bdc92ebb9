/*
 * Three debug modes, read by viewer parts through IReportViewer.DebugMode.
 */
namespace GarteTo.ReportingServices.Viewer.WPF.Utils
{
   public enum DebugModeEnum
    {
        Full,
        Simple,
        Message
    }
}
