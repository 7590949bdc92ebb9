using System;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// What a printed document holds.
	/// </summary>
	[Flags]
	public enum PrintOptions
	{
		LineNumbers = 1,
		PageNumbers = 2,
		WordWrap = 4,
		UseColors = 8,
		UseSyntax = 16,
		UseHeader = 32,
		UseFooter = 64,
		DisplayProgress = 128
	}
}
