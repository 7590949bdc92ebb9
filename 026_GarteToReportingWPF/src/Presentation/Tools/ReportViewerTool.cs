/*
 * Lists the viewer tools: None, Pan, DynamicZoom, ZoomToRegion, ZoomIn and ZoomOut.
 */
namespace GarteTo.Reporting.WPF.Presentation.Tools
{
    public enum ReportViewerTool
    {
        None,
        Pan,
        DynamicZoom,
        ZoomToRegion,
        ZoomIn,
        ZoomOut
    }
}
