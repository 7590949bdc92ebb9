namespace GarteTo.Controls
{
    /// <summary>
    /// Indicates preferable type of representation (editor or list).
    /// </summary>
	public enum ColorPickerMode
	{
        /// <summary>
        /// Color editor.
        /// </summary>
		ColorEditor,
        /// <summary>
        /// Color list.
        /// </summary>
		ColorList
	}
}
