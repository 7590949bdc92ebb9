namespace GarteTo.Controls
{
	/// <summary>
	/// Specifies on which side of the text an <see cref="AdvancedTextBoxItem"/> is shown.
	/// </summary>
	public enum AdvancedTextBoxItemPlacement
	{
		/// <summary>
		/// The item is shown to the left of the text.
		/// </summary>
		Left,
		/// <summary>
		/// The item is shown to the right of the text.
		/// </summary>
		Right
	}
}
