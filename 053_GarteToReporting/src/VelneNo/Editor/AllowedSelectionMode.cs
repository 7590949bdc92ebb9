using System;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// Kinds of selection the editor allows.
	/// </summary>
	[Flags]
	public enum AllowedSelectionMode
	{
		Stream = 1,
		Block = 2
	}
}
