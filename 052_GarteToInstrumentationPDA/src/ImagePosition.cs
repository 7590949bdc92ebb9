namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// Placement of a background image within the control.
	/// </summary>
	public enum ImagePosition
	{
		/// <summary>
		/// The image is stretched.
		/// </summary>
		Stretch = 0,
		/// <summary>
		/// Normal, left - top position.
		/// </summary>
		Normal = 1,
		/// <summary>
		/// Center of control.
		/// </summary>
		ControlCenter = 2,
		/// <summary>
		/// Center of dial.
		/// </summary>
		DialCenter = 3
	}
}
