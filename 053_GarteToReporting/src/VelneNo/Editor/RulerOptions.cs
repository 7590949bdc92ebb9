using System;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// Behaviour of the ruler.
	/// </summary>
	[Flags]
	public enum RulerOptions
	{
		Discrete = 1,
		AllowDrag = 2,
		DisplayDragLine = 4
	}
}
