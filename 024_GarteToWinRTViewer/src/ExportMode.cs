namespace GarteTo.WinRT.Viewer
{
    /// <summary>
    /// The export mode.
    /// </summary>
    public enum ExportMode
    {
        /// <summary>
        /// Save the exported report to a file.
        /// </summary>
        SaveToFile,

        /// <summary>
        /// Share the exported report.
        /// </summary>
        Share,

        /// <summary>
        /// The mode is selected by the user.
        /// </summary>
        UserSelected
    }
}
