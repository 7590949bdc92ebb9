/*
 * Describes an aggregate: its function factory, and how to compute a double value from one record.
 */
using GarteTo.Framework;
using GarteTo.Reporting.Data.Olap;

namespace GarteTo.Reporting.Data.Groupping
{
	[ExcludeDocumentation]
	public interface IAggregateDescription
	{
		AggregateFunctionFactory Function { get;}

		double Calculate(object record);
	}
}
