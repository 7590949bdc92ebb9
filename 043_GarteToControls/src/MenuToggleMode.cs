namespace GarteTo.Controls
{
	/// <summary>
	/// Specifies the <see cref="Menu" /> element toggle mode.
	/// </summary>
	public enum MenuToggleMode
	{
		/// <summary>
		/// Root menu containing top<see cref="MenuItem" /> items.
		/// </summary>
		Root,
		/// <summary>
		/// Menu containing submenu items (related to a certain <see cref="MenuItem" /> or <see cref="TopMenuItem" />).
		/// </summary>
		Submenu,
		/// <summary>
		/// Menu related to the <see cref="TopMenuItem" /> item with its special "Back" function.
		/// </summary>
		Back
	}
}
