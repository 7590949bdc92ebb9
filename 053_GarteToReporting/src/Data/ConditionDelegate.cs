/*
 * Predicate that tells whether a data object meets a condition.
 */
namespace GarteTo.Reporting.Data
{
	public delegate bool ConditionDelegate(object dataObject);
}
