using System;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// How line styles are painted.
	/// </summary>
	[Flags]
	public enum LineStyleOptions
	{
		InvertColors = 1
	}
}
