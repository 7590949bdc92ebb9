/*
 * Maps each ReportViewerTool value to a new tool instance bound to the given ViewManager.
 */
using GarteTo.Reporting.WPF.Managing;

namespace GarteTo.Reporting.WPF.Presentation.Tools
{
    internal static class ReportViewerToolExtensions
    {
        internal static Tool GetTool(
            this ReportViewerTool reportViewerTool, ViewManager viewManager)
        {
            switch (reportViewerTool)
            {
                case ReportViewerTool.DynamicZoom:
                    return new DynamicZoomTool(viewManager);
                case ReportViewerTool.Pan:
                    return new PanTool(viewManager);
                case ReportViewerTool.ZoomIn:
                    return new ZoomInTool(viewManager);
                case ReportViewerTool.ZoomOut:
                    return new ZoomOutTool(viewManager);
                case ReportViewerTool.ZoomToRegion:
                    return new RegionZoomTool(viewManager);
                // None means no active tool, so the caller receives null instead of an object.
                case ReportViewerTool.None:
                    return null;
                default:
                    // Values outside the listed cases, such as an out-of-range integer cast to the
                    // enum, throw ArgumentException.
                    throw new System.ArgumentException();
            }
        }

    }
}
