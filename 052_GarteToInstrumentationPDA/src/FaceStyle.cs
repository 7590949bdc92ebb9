/*
 * Names three face styles: smooth, raised notch and lowered notch.
 */
namespace GarteTo.InstrumentationPDA
{
	public enum FaceStyle
	{
		Smooth = 0,
		RaisedNotch = 1,
		LoweredNotch = 2
	}
}
