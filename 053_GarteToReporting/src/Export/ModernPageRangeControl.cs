using System.ComponentModel;

namespace GarteTo.Reporting.Export
{
	/// <summary>
	/// The page range of <see cref="ModernDefaultOptionDialog"/>: all pages, or the pages typed.
	/// </summary>
	[ToolboxItem(false)]
	internal class ModernPageRangeControl : PageRangeControl
	{
	}
}
