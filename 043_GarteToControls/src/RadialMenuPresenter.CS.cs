/*
 * Defines three values naming the ring mode of a radial menu.
 */
namespace GarteTo.Controls
{
    public enum RadialRingMode
    {
        None,
        Submenu,
        Continues
    }
}
