namespace GarteTo.Reporting.Data.Design
{
	/// <summary>
	/// Specifies the parameter mode.
	/// </summary>
	public enum ParameterMode
	{
		/// <summary>
		/// No parameters.
		/// </summary>
		None,

		/// <summary>
		/// Case sensitive named parameters.
		/// </summary>
		NamedCaseSensitive,

		/// <summary>
		/// Case insensitive named parameters.
		/// </summary>
		NamedCaseInsensitive,

		/// <summary>
		/// Positioned parameters.
		/// </summary>
		Positioned,
	}
}
