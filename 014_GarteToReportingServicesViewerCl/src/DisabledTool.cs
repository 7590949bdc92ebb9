/*
 * A tool whose keyboard, mouse and wheel handlers all do nothing, so any input routed to it is
 * ignored.
 */
using System.Windows.Input;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public sealed class DisabledTool : Tool
    {
        /// <summary>
        /// None of these empty handlers reads the manager, which is passed to the base as null.
        /// </summary>
        public DisabledTool() : base(null)
        {
        }
        public override void MouseUp(MouseEventArgs args)
        {
        }
        public override void KeyDown(KeyEventArgs args)
        {
        }
        public override void KeyUp(KeyEventArgs args)
        {
        }
        public override void MouseDown(MouseEventArgs args)
        {
        }
        public override void MouseMove(MouseEventArgs args)
        {
        }
        public override void MouseWheel(double delta)
        {
        }
    }
}
