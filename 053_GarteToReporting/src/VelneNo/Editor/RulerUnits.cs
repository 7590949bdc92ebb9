namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// Units of the ruler.
	/// </summary>
	public enum RulerUnits
	{
		Inches
	}
}
