using System;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Specifies a behavior mode of system band depending of page number.
	/// </summary>
	[Serializable]
	public enum PageBandMode
	{
		/// <summary>
		/// AllPages shows the band on every page, whatever the page number.
		/// </summary>
		AllPages,
		OddPages,
		EvenPages
	}
}
