namespace GarteTo.Controls
{
    /// <summary>
    /// Shows the levels of a flat menu: its root level, a submenu in place of the current level,
    /// and the way back.
    /// </summary>
    public interface IPlainHost
    {
        /// <summary>
        /// The top level of the menu.
        /// </summary>
        IPlainLayer Root { get; }

        void GoToSubmenu(IPlainLayer layer);

        void GoToBack();
    }
}
