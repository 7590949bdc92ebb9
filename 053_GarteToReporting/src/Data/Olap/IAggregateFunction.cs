namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// Specifies a contract for calculate function.
	/// </summary>
	public interface IAggregateFunction
	{
		void AddValue(double value);
		double GetResult();
		/// <summary>
		/// Check this before using GetResult, because the result may not be valid.
		/// </summary>
		bool ValidResult { get;}
	}
}
