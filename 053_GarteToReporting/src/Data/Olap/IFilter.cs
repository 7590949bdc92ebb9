/*
 * Tells whether a given value is filtered.
 */
namespace GarteTo.Reporting.Data.Olap
{
	public interface IFilter
	{
		bool IsFiltered(object value);
	}
}
