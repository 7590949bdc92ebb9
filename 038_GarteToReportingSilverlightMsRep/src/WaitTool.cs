/*
 * A tool for waiting periods that remembers the tool it was created with in PrevTool, shows a
 * waiting image as the cursor through the CursorLayer service, and ignores all mouse, key and
 * wheel input.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class WaitTool : Tool
    {
        public Tool PrevTool { get; private set; }

        public WaitTool(ViewManager manager, Tool prevTool)
            : base(manager)
        {
            PrevTool = prevTool;
        }

        public override void UpdateCursor()
        {
            // Without a view manager there is no cursor layer to update, so the method returns.
            if (ViewManager == null) return;

            var cursorlayer = ViewManager.GetService<CursorLayer>();
            cursorlayer.SetCursor(new BitmapImage(new Uri("/GarteTo.Reporting.Silverlight.MsReporting.Client;component/Resources/Images/Waiting32.png", UriKind.Relative)), 0.5, 0.5);
        }

        /// <summary>
        /// These handlers are left empty, so input has no effect while this tool is active.
        /// </summary>
        public override void MouseDown(MouseEventArgs args)
        {

        }

        public override void MouseUp(MouseEventArgs args)
        {

        }

        public override void MouseMove(MouseEventArgs args)
        {

        }

        public override void KeyDown(KeyEventArgs args)
        {

        }

        public override void KeyUp(KeyEventArgs args)
        {

        }

        public override void MouseWheel(double delta)
        {

        }

    }
}
