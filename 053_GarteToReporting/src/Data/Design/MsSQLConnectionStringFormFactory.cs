/*
 * Gives the base factory's form hook a new ModernSqlConnectionForm on each call.
 */
namespace GarteTo.Reporting.Data.Design
{
	class MsSQLConnectionStringFormFactory : KryptonOnlyConnectionStringFormFactory
	{
		protected override IConnectionStringEditorForm CreateKryptonForm()
		{
			return new ModernSqlConnectionForm();
		}
	}
}
