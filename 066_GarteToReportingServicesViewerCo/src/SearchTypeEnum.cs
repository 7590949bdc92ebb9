namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Search type enum
    /// </summary>
    public enum SearchTypeEnum
    {
        /// <summary>
        /// Search in reporting
        /// </summary>
        Reporting,

        /// <summary>
        /// Search in shooter
        /// </summary>
        Shooter
    }
}
