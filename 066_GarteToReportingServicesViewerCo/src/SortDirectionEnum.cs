namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Sort direction enum
    /// </summary>
    public enum SortDirectionEnum
    {
        /// <summary>
        /// Ascending
        /// </summary>
        Ascending,

        /// <summary>
        /// Descending
        /// </summary>
        Descending,

        /// <summary>
        /// None
        /// </summary>
        None
    }
}
