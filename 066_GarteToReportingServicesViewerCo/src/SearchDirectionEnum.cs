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
        Backward,

        /// <summary>
        /// The WPF viewer's name for Forward
        /// </summary>
        Next = Forward
    }
}
