using System;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// Behaviour of scrolling.
	/// </summary>
	[Flags]
	public enum ScrollingOptions
	{
		SmoothScroll = 1,
		UseScrollDelta = 2,
		SystemScrollbars = 4
	}
}
