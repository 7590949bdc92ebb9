/*
 * Tool for waiting states: it offers the system wait cursor and ignores input, since its mouse,
 * key and wheel handlers are all empty. It keeps the tool passed at construction in PrevTool.
 */
namespace GarteTo.ReportingServices.Viewer.Client {
    using System.Windows.Input;

    public class WaitTool : Tool {
        public WaitTool(ViewManager manager, Tool prevTool) :
               base(manager) {
            PrevTool = prevTool;
        }

        public Tool PrevTool { get; private set; }

        public override void UpdateCursor() {
            UpdateCursorLayer();
        }

        protected override string GetIconResourceName() {
            // Pack URI of an icon embedded in the assembly. Renaming the assembly or the image
            // file requires changing this string.
            return "/GarteTo.ReportingServices.Viewer.ClientSL3;component/Resources/Images/Waiting32.png";
        }

        protected override Cursor GetSystemCursor() {
            return Cursors.Wait;
        }

        /// <summary>
        /// True makes this tool report that it has a system cursor, namely the Cursors.Wait
        /// returned above.
        /// </summary>
        protected override bool HasSystemCursor() {
            return true;
        }

        public override void MouseDown(MouseEventArgs args) {
        }

        public override void MouseUp(MouseEventArgs args) {
        }

        public override void MouseMove(MouseEventArgs args) {
        }

        public override void KeyDown(KeyEventArgs args) {
        }

        public override void KeyUp(KeyEventArgs args) {
        }

        public override void MouseWheel(double delta) {
        }
    }
}
