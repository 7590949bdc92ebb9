/*
 * Sort direction for sort descriptions: ascending or descending.
 */
using GarteTo.Framework;

namespace GarteTo.Reporting.Data.Groupping
{
	[ExcludeDocumentation]
	public enum SortOrder
	{
		Ascending,
		Descending
	}
}
