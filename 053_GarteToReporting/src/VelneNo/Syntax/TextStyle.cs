namespace GarteTo.Reporting.VelneNo.Syntax
{
	/// <summary>
	/// Styles that the syntax adds to a painted fragment.
	/// </summary>
	public enum TextStyle
	{
		None
	}
}
