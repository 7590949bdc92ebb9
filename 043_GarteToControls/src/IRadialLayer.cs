using Windows.UI.Xaml.Media;

namespace GarteTo.Controls
{
    /// <summary>
    /// One ring of a radial menu: it takes the pointer input its host passes on and plays its own
    /// open, close and submenu animations.
    /// </summary>
    public interface IRadialLayer
    {
        /// <summary>
        /// The host that shows this layer and receives its submenu, back and tooltip requests.
        /// </summary>
        IRadialHost Host { get; set; }

        /// <summary>
        /// The image shown in the centre while this layer is showing.
        /// </summary>
        ImageSource Image { get; }

        void OnPointerMove(RadialArea area);

        void OnPointerPressed(RadialArea area);

        void OnPointerExit();

        void RootOpen();

        void RootClose();

        void ShowSubmenu();

        void HideSubmenu();
    }
}
