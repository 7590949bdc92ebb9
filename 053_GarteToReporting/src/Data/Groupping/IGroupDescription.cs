/*
 * Describes a grouping: it computes a group key and a sort key for each element, and holds the
 * group order.
 */
using GarteTo.Framework;

namespace GarteTo.Reporting.Data.Groupping
{
	[ExcludeDocumentation]
	public interface IGroupDescription
	{
		object CalculateGroup(object element);
		object CalculateSort(object eleement);

		GroupOrder Order { get;}
	}
}
