/*
 * Names the mouse tools a viewer can switch between: panning and four zoom modes.
 */
namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public enum ActiveTool
    {
        Pan,
        DynamicZoom,
        ZoomToRegion,
        ZoomIn,
        ZoomOut,
    }
}
