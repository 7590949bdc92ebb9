using System.Windows;

#if SILVERLIGHT
namespace GarteTo.ReportingServices.Viewer.Client
#else
namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    public sealed class ZoomOutTool : ZoomChangeTool
    {
        public ZoomOutTool(ViewManager manager)
            : base(manager)
        {
        }

        public override void UpdateCursor()
        {
            UpdateCursorLayer();
        }

        protected override string GetIconResourceName()
        {
#if SILVERLIGHT
            return "/GarteTo.ReportingServices.Viewer.Client;component/Resources/Images/ZoomOutEnabled32.png";
#else
            return "/GarteTo.ReportingServices.Viewer.WPF;component/Resources/Images/ZoomOutEnabled32.png";
#endif
        }

        protected override bool HasSystemCursor()
        {
            return false;
        }

        /// <summary>
        /// The negative value makes this tool zoom out. ZoomChangeTool decides how the 0.1 step is
        /// applied.
        /// </summary>
        protected override double GetZoomFactor()
        {
            return -0.1;
        }
    }
}
