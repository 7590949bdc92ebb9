using System.Windows.Forms;

namespace GarteTo.Reporting.Designer.RibbonUI.ActionBinds
{
    /// <summary>
    /// Gives the keys of a menu shortcut, as the quick access toolbar's buttons take them.
    /// </summary>
    internal class ShortcutKeys
    {
        /// <summary>
        /// Gets the keys of the shortcut; <see cref="Shortcut.None"/> gives no keys.
        /// </summary>
        public Keys this[Shortcut shortcut]
        {
            get { return shortcut == Shortcut.None ? Keys.None : (Keys)shortcut; }
        }
    }
}
