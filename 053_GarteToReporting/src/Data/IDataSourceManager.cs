namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// Manage data source object.
	/// </summary>
	public interface IDataSourceManager
	{
		/// <summary>
		/// Gets the data source object by name.
		/// </summary>
		object GetDataSource(string name);

		/// <summary>
		/// Gets array of known data source object names.
		/// </summary>
		string[] GetKnownDataSourceNames();

		/// <summary>
		/// Gets data sources list.
		/// </summary>
		object[] GetDataSources();
	}
}
