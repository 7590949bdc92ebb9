/*
 * A contract for components that take mouse wheel events passed to them.
 */
using System.Windows.Input;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    internal interface IMouseWheelListener
    {
        void OnMouseWheel(MouseWheelEventArgs e);
    }
}
