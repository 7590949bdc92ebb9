/*
 * Names the tools the viewer can make active, from panning to zooming.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    public enum ActiveTool
    {
        Pan,
        DynamicZoom,
        ZoomToRegion,
        ZoomIn,
        ZoomOut
    }
}
