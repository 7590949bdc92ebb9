/*
 * Defines three values naming how a plain menu is opened.
 */
namespace GarteTo.Controls
{
    public enum PlainMenuOpenMode
    {
        Root,
        Submenu,
        Back
    }
}
