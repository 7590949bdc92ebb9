/*
 * Describes one sort criterion: its order, and the sort key computed for each object.
 */
using GarteTo.Framework;

namespace GarteTo.Reporting.Data.Groupping
{
	[ExcludeDocumentation]
	public interface ISortDescription
	{
		SortOrder Order { get;}

		object Calculate(object obj);
	}
}
