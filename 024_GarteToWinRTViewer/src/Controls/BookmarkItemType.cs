namespace GarteTo.WinRT.Viewer.Controls
{
    /// <summary>
    /// Возможные варианты элементов иерархии отчета.
    /// </summary>
    public enum BookmarkItemType
    {
        /// <summary>
        /// Uses to implement navigation menu expand action.
        /// </summary>
        Collapse,
        /// <summary>
        /// Designate report hierarchy item.
        /// </summary>
        Navigate,
    }
}
