/*
 * Order of groups: keep the original order, ascending or descending.
 */
using GarteTo.Framework;

namespace GarteTo.Reporting.Data.Groupping
{
	[ExcludeDocumentation]
	public enum GroupOrder
	{
		KeepOriginal,
		Ascending,
		Descending
	}
}
