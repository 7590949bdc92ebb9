namespace GarteTo.Controls
{
	/// <summary>
	///  Specifies the sides of a containing element to which a subordinate element is docked.
	/// </summary>
	public enum Dock
	{
		/// <summary>
		/// A subordinate element should be docked to the left side of the containing element.
		/// </summary>
		Left,
		/// <summary>
		/// A subordinate element should be docked to the the top of the containing element.
		/// </summary>
		Top,
		/// <summary>
		/// A subordinate element should be docked to the right side of 
		/// the containing element.
		/// </summary>
		Right,
		/// <summary>
		/// A subordinate element should be docked to the bottom of 
		/// the containing element.
		/// </summary>
		Bottom
	}
}
