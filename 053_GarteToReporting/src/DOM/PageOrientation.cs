/*
 * Orientation of a report page: portrait or landscape.
 */
using System;

namespace GarteTo.Reporting.DOM
{
	[Serializable]
	public enum PageOrientation 
	{
		Portrait,
		Landscape
	}
}
