namespace GarteTo.Controls
{
	/// <summary>
	/// Specifies the <see cref="TextBox" />&quot;Before&quot; and &quot;After&quot; elements placement.
	/// </summary>
	public enum TextBoxPlacement
	{
		/// <summary>
		/// The Before element is located at the left side of the <see cref="TextBox" /> control.
		/// </summary>
		Left,
		/// <summary>
		/// The Before element is located at the right side of the <see cref="TextBox" /> control.
		/// </summary>
		Right
	}
}
