/*
 * Lists six background layout choices; Default, as zero, is the default value.
 */
namespace GarteTo.ReportingServices.Viewer.Client.Extenders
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
