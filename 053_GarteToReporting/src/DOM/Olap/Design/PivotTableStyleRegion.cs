/*
 * Areas of a pivot table that a style can target, such as rows, captions, totals and dimensions.
 */
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	public enum PivotTableStyleRegion
	{
		EvenRow, 
		OddRow,
		FieldCaption,
		GroupTotal,
		MainTotal,
		TableCaption,
		Total,
		XDimension,
		YDimension
	}
}
