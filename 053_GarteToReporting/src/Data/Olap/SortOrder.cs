/*
 * Sort direction for OLAP data: ascending or descending.
 */
namespace GarteTo.Reporting.Data.Olap
{
	public enum SortOrder
	{
		Ascending, 
		Descending
	}
}
