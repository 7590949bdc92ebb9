namespace GarteTo.Controls
{
	/// <summary>
	/// Specifies the <see cref="MenuItem" /> item mode defining whether the item is a normal menu command or represents an option.
	/// </summary>
	public enum MenuItemMode
	{
		/// <summary>
		/// An item is a normal menu command.
		/// </summary>
		None,
		/// <summary>
		/// An item is represented as an extended checkbox of the RadioButton type.
		/// </summary>
		RadioButton,
		/// <summary>
		/// An item is represented as an extended checkbox of the CheckBox type.
		/// </summary>
		CheckBox
	}
}
