/*
 * Names the ways a background image can be repeated, clipped or fitted.
 */
namespace GarteTo.ReportingServices.Viewer.Core.Extenders
{
    public enum BackgroundRepeatTypes
    {
        Default,
        Repeat,
        Clip,
        RepeatX,
        RepeatY,
        Fit
    }
}
