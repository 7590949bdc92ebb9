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
        Shooter,

        /// <summary>
        /// The WPF viewer's name for Reporting: the server finds the page, the viewer the text on it
        /// </summary>
        SearchTextComplete = Reporting,

        /// <summary>
        /// The WPF viewer's name for Shooter: the hit's control on the page is known
        /// </summary>
        SearchTextInPage = Shooter
    }
}
