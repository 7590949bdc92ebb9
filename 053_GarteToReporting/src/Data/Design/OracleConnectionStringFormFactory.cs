namespace GarteTo.Reporting.Data.Design
{
	/// <summary>
	/// Supplies the Oracle connection string editor: data source and login over the client's
	/// connection string builder.
	/// </summary>
	class OracleConnectionStringFormFactory : KryptonOnlyConnectionStringFormFactory
	{
		protected override IConnectionStringEditorForm CreateKryptonForm()
		{
			return new ModernConnectionStringForm("Oracle", OracleUtils.CreateConnectionStringBuilder(), OracleUtils.TestConnectionString,
				"Data Source", "User Id", "Password");
		}
	}
}
