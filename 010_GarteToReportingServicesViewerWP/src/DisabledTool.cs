/*
 * A tool whose key, mouse and wheel handlers all do nothing, so input reaching the viewer through
 * it has no effect.
 */
using System.Windows.Input;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public sealed class DisabledTool : Tool
    {
        /// <summary>
        /// Passes a null manager, so ViewManager is null and Tool.UpdateCursorLayer returns without
        /// touching any cursor.
        /// </summary>
        public DisabledTool() : base(null) { }

        public override void MouseUp(MouseEventArgs args)
        {}
        
        public override void KeyDown(KeyEventArgs args)
        {}

        public override void KeyUp(KeyEventArgs args)
        {}

        public override void MouseDown(MouseEventArgs args)
        {}
        
        public override void MouseMove(MouseEventArgs args)
        {}
        
        public override void MouseWheel(double delta)
        {}
    }    
}
