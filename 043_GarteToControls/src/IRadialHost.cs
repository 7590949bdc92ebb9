using Windows.UI.Xaml.Media;

namespace GarteTo.Controls
{
    /// <summary>
    /// Shows radial layers: it supplies their brushes and tooltip, opens a layer's submenu and goes
    /// back from it.
    /// </summary>
    public interface IRadialHost
    {
        Brush BodyBrush { get; }

        Brush RingBackgroundBrush { get; }

        Brush RingActiveBrush { get; }

        Brush RingHoverBrush { get; }

        /// <summary>
        /// Shows the submenu layer in place of the current one.
        /// </summary>
        void GoToSubmenu(IRadialLayer layer);

        /// <summary>
        /// Leaves the current layer for the one it was opened from.
        /// </summary>
        void GoToBack();

        /// <summary>
        /// Shows the tooltip on the given background; null text hides it.
        /// </summary>
        void SetTooltip(string tooltip, Brush brush = null);
    }
}
