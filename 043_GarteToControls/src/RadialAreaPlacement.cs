namespace GarteTo.Controls
{
	/// <summary>
	/// Specifies the placement of a RadialArea.
	/// </summary>
	public enum RadialAreaPlacement
	{
		/// <summary>
		/// The center of the radial menu.
		/// </summary>
		Center,
		/// <summary>
		/// A large area around the center.
		/// </summary>
		Body,
		/// <summary>
		/// A small area in the ring around a larger body.
		/// </summary>
		Ring,
		/// <summary>
		/// An area outside the body a large distance from the center.
		/// </summary>
		Outer,
		/// <summary>
		/// An area where no item lies.
		/// </summary>
		Empty
	}
}
