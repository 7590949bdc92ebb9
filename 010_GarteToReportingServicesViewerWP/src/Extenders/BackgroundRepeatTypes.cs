/*
 * Six options for repeating, clipping or fitting a background.
 */
namespace GarteTo.ReportingServices.Viewer.WPF.Extenders
{
    public enum BackgroundRepeatTypes
    {
        Default, Repeat, Clip, RepeatX, RepeatY, Fit
    }
}
