/*
 * Adapts a typed aggregate to a double-based interface. AddValue casts each double to T before
 * passing it to AddValueT, and GetResult converts the typed result back to double. Subclasses
 * supply the typed logic and ValidResult.
 */
using GarteTo.Framework.GenericArithmetic;
using GarteTo.Framework.Utilities;

namespace GarteTo.Reporting.Data.Olap
{
	internal abstract class AggregateFunction<T> : IAggregateFunction, IAggregateFunction<T>
	{
		public abstract bool ValidResult { get; }

		#region IAggregateFunction<T> members

		public abstract void AddValueT(Number<T> value);

		public abstract Number<T> GetResultT();

		#endregion IAggregateFunction<T> members

		#region IAggregateFunction members

		public void AddValue(double value)
		{
			Number<T> typedValue = (Number<T>)(T)TypeUtilities.CastType(value, typeof(T));
			AddValueT(typedValue);
		}

		public double GetResult()
		{
			T result = (T)GetResultT();
			return (double)TypeUtilities.CastType(result, typeof(double));
		}

		#endregion IAggregateFunction members
	}
}
