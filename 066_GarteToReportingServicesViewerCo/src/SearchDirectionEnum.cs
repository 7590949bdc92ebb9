namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Search direction enum
    /// </summary>
    public enum SearchDirectionEnum
    {
        /// <summary>
        /// Forward
        /// </summary>
        Forward,

        /// <summary>
        /// Backward
        /// </summary>
        Backward
    }
}
