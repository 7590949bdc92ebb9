/*
 * Lets an implementer handle a mouse wheel event passed to OnMouseWheel.
 */
using System.Windows.Input;

namespace GarteTo.ReportingServices.Viewer.Client
{
    interface IMouseWheelListener
    {
        void OnMouseWheel(MouseWheelEventArgs e);
    }
}
