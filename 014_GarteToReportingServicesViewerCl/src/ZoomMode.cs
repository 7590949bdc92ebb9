/*
 * Zoom modes: a scale factor, fit the whole page, or fit the page width.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    public enum ZoomMode
    {
        Scale,
        WholePage,
        PageWidth
    }
}
