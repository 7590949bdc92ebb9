using System;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// Behaviour of the outlining column.
	/// </summary>
	[Flags]
	public enum OutlineOptions
	{
		DrawLines = 1,
		DrawButtons = 2,
		ShowHints = 4
	}
}
