using System;

namespace GarteTo.Reporting.Silverlight.Client.Export {
	/// <summary>
	/// Combinable flags: PerPages | PerGroups gives 3.
	/// </summary>
	[Flags]
	public enum SheetSplittingOptions {
		//     Settings for splitting report pages
		None = 0,
		PerPages = 1,
		PerGroups = 2
	}
}
