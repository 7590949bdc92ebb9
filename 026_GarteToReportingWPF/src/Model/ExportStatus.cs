/*
 * Lists the outcomes an export can report: Failed, Succeed or ErrorDuringExport.
 */
namespace GarteTo.Reporting.WPF.Model
{
    public enum ExportStatus
    {
        Failed,
        Succeed,
        ErrorDuringExport
    }
}
