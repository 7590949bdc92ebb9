using GarteTo.Framework;
using System;

namespace GarteTo.Reporting.Export.Tracing
{
	/// <summary>
	/// Flags: PerPages | PerGroups is 3, which splits by both. ByPages and ByGroups are the names
	/// the WPF viewer uses.
	/// </summary>
	[Flags]
	public enum SheetSplittingOptions
	{
		None = 0,
		PerPages = 1,
        PerGroups = 2,
		ByPages = PerPages,
		ByGroups = PerGroups
	}
}
