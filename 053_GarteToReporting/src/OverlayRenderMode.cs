using System;

namespace GarteTo.Reporting
{
	/// <summary>
	/// Where a page overlay starts on its page.
	/// </summary>
	[Serializable]
	public enum OverlayRenderMode
	{
		/// <summary>
		/// Follows GlobalRenderingSettings.OverlayRenderMode; there, the top of the page render area.
		/// </summary>
		Default,
		/// <summary>
		/// Starts at the top margin of the page.
		/// </summary>
		PageTop
	}
}
