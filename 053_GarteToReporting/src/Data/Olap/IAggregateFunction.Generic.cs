using GarteTo.Framework.GenericArithmetic;

namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// Specifies a contract for calculate function.
	/// </summary>
	public interface IAggregateFunction<T>
	{
		/// <summary>
		/// Generic counterpart that works on Number&lt;T&gt; instead of double.
		/// </summary>
		void AddValueT(Number<T> value);
		Number<T> GetResultT();
		bool ValidResult { get;}
	}
}
