using System;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// Provides interface specifying a contract for getting a data source schema.
	/// </summary>
	public interface ISchemaProvider
	{
		/// <summary>
		/// Gets a schema of the data source object.
		/// </summary>
		/// <returns>Returns a schema.</returns>
		Object GetDataSourceSchema();
	}
}
