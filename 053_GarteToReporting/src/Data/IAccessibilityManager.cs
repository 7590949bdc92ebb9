namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// Tells whether what a data source type needs (its provider's client assembly) is on this
	/// machine, so that the type can be offered.
	/// </summary>
	public interface IAccessibilityManager
	{
		/// <summary>
		/// Gets whether the data source type can be used here.
		/// </summary>
		bool IsAccessible();
	}
}
