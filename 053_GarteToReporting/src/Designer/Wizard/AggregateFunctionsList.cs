using System.Collections.Generic;
using GarteTo.Reporting.Data.Olap;

namespace GarteTo.Reporting.Designer.Wizard
{
	/// <summary>
	/// The aggregate functions the table wizard offers for a total, found by name.
	/// </summary>
	internal static class AggregateFunctionsList
	{
		/// <summary>
		/// Gets a new instance of every aggregate function.
		/// </summary>
		public static AggregateFunctionFactory[] GetFunctions()
		{
			return new AggregateFunctionFactory[]
			{
				new AggregateFunctionFactory.Sum(),
				new AggregateFunctionFactory.Count(),
				new AggregateFunctionFactory.Min(),
				new AggregateFunctionFactory.Max(),
				new AggregateFunctionFactory.Avg(),
				new AggregateFunctionFactory.StandardDeviation(),
				new AggregateFunctionFactory.EstimateOfStandardDeviation(),
				new AggregateFunctionFactory.Variance(),
				new AggregateFunctionFactory.EstimateOfVariance()
			};
		}

		/// <summary>
		/// Gets the function of the name (<see cref="AggregateFunctionFactory.GetName"/>); null
		/// for an empty or unknown name, which means no total.
		/// </summary>
		public static AggregateFunctionFactory GetFunction(string name)
		{
			foreach (AggregateFunctionFactory function in GetFunctions())
				if (function.GetName() == name)
					return function;
			return null;
		}
	}
}
