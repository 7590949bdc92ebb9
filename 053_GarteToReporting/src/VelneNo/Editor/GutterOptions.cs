using System;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// What the gutter paints.
	/// </summary>
	[Flags]
	public enum GutterOptions
	{
		PaintBookMarks = 1,
		PaintLineModificators = 2
	}
}
