namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// Specifies the interface of a data source for the band.
	/// </summary>
	public interface IDataSource
	{
		/// <summary>
		/// Supplies a navigator for walking the band's data.
		/// </summary>
		DataNavigator GetDataNavigator();
	}
}
