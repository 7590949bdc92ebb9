/*
 * Lets a component receive mouse wheel events that are passed on to it, rather than handling them
 * itself.
 */
using System.Windows.Input;

namespace GarteTo.Reporting.WPF.Managing
{
    internal interface IMouseWheelListener
    {
        void OnMouseWheel(MouseWheelEventArgs e);
    }
}
