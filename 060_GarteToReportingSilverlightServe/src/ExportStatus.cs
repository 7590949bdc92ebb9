/*
 * Three export outcome codes with fixed numbers; zero means Failed.
 */
namespace GarteTo.Reporting.Silverlight.Server
{
    public enum ExportStatus
    {
        Failed = 0,
        Succeed = 1,
        ErrorDuringExport = 2
    }
}
