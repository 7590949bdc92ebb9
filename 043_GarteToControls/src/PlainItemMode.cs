namespace GarteTo.Controls
{
    /// <summary>
    /// Tells whether a flat menu item is a command or opens its submenu.
    /// </summary>
    public enum PlainItemMode
    {
        None,
        Submenu
    }
}
