/*
 * Service that tells whether a given field is a dimension in a pivot layout.
 */
using GarteTo.Reporting.Data.Olap;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	internal interface IPivotLayoutService
	{
		bool FieldIsDimension(Field field);
	}
}
