namespace GarteTo.Reporting.DOM 
{
	#region PictureSizeMode

	/// <summary>
	/// Describes picture size modes.
	/// </summary>
	public enum PictureSizeMode : int
	{
		/// <summary>
		/// Normal.
		/// </summary>
		Normal = 0,
		/// <summary>
		/// Stretch image.
		/// </summary>
		Stretch = 1,
		/// <summary>
		/// Autosize.
		/// </summary>
		AutoSize = 2,
		/// <summary>
		/// Scale image uniformly.
		/// </summary>
		Uniform = 3
	}

	#endregion
}
