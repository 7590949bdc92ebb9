using System.Windows;
using System.Windows.Input;

#if SILVERLIGHT
using GarteTo.ReportingServices.Viewer.Client.Utils;

namespace GarteTo.ReportingServices.Viewer.Client
#else
using GarteTo.ReportingServices.Viewer.WPF.Utils;

namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    public class PanTool : StandardTool
    {
        bool mousePressed = false;
        Point oldPosition;
        bool remembered;

        public PanTool(ViewManager manager) : base(manager)
        {
        }

        public override void UpdateCursor()
        {
            UpdateCursorLayer();
        }

        protected override string GetIconResourceName()
        {
            // The icon depends on mousePressed, so MouseDown and MouseUp change the flag before
            // calling UpdateCursor.
#if SILVERLIGHT
            return this.mousePressed ? "/GarteTo.ReportingServices.Viewer.Client;component/Resources/Images/PanningM32.png" : "/GarteTo.ReportingServices.Viewer.Client;component/Resources/Images/Panning32.png";
#else
            return this.mousePressed ? "/GarteTo.ReportingServices.Viewer.WPF;component/Resources/Images/PanningM32.png" : "/GarteTo.ReportingServices.Viewer.WPF;component/Resources/Images/Panning32.png";
#endif
        }

        protected override System.Windows.Input.Cursor GetSystemCursor()
        {
            return Cursors.Arrow;
        }

        protected override bool HasSystemCursor()
        {
            return true;
        }

        public override void MouseDown(MouseEventArgs args)
        {
            this.mousePressed = true;
            // Called after mousePressed is set so the pressed icon is chosen.
            this.UpdateCursor();
            this.oldPosition = args.GetPosition(ViewManager.View.ContentLayer);
            base.MouseDown(args);
        }

        public override void MouseUp(MouseEventArgs args)
        {
            this.mousePressed = false;
            this.UpdateCursor();
            this.remembered = false;
            base.MouseUp(args);
        }

        public override void MouseMove(MouseEventArgs args)
        {
            if (this.mousePressed)
            {
                if (!this.remembered)
                {
                    this.remembered = true;
                }

                var coord = args.GetPosition(ViewManager.View.ContentLayer);
                // The pan uses the offset since the last move, not since the press, so oldPosition
                // must be refreshed after every pan.
                ViewManager.ViewModel.PanView(coord.Substract(oldPosition));
                oldPosition = args.GetPosition(ViewManager.View.ContentLayer);
            }
            else
            {
                base.MouseMove(args);
            }
        }
    }
}
