namespace GarteTo.Reporting.Data.Design
{
	/// <summary>
	/// Supplies the MySQL connection string editor: server, database and login over the client's
	/// connection string builder.
	/// </summary>
	class MySQLConnectionStringFormFactory : KryptonOnlyConnectionStringFormFactory
	{
		protected override IConnectionStringEditorForm CreateKryptonForm()
		{
			return new ModernConnectionStringForm("MySQL", MySqlUtils.CreateConnectionStringBuilder(), MySqlUtils.TestConnectionString,
				"Server", "Database", "User Id", "Password");
		}
	}
}
