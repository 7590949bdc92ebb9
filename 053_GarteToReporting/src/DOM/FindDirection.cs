/*
 * Direction in which a search moves through items: up or down.
 */
using System;

namespace GarteTo.Reporting.DOM
{
	[Serializable]
	public enum FindDirection
	{
		Up,
		Down
	}
}
