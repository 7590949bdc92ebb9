/*
 * Standard paper sizes for a page, plus Custom for a size that is set by hand.
 */
using System;

namespace GarteTo.Reporting.DOM
{
	[Serializable]
	public enum PaperKind	
	{
		A2,
		A3,
		A4,
		A5,
		A6,
		B4,
		B5,
		Legal,
		Letter,
		Folio,
		Custom
	}
}
