namespace GarteTo.WinRT.Viewer
{
    /// <summary>
    /// The history options.
    /// </summary>
    public enum HistoryOptions
    {
        /// <summary>
        /// The save history options.
        /// </summary>
        Save,

        /// <summary>
        /// The not save history options.
        /// </summary>
        NotSave
    }
}
