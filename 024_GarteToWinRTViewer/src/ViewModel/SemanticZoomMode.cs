namespace GarteTo.WinRT.Viewer.ViewModel
{
    /// <summary>
    /// Panel display mode in single page mode.
    /// </summary>
    public enum SemanticZoomMode
    {
        /// <summary>
        /// Zoomed in mode.
        /// </summary>
        ZoomedIn,
        /// <summary>
        /// Zoomed out mode.
        /// </summary>
        ZoomedOut
    }
}
