namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// Face style
	/// </summary>
	public enum FaceStyle
	{
		Smooth = 0,    // Normal face
		RaisedNotch = 1, // With raised notches
		LoweredNotch = 2 // With lowered notches
	}
}
