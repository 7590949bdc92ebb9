namespace GarteTo.Reporting.Data.Design
{
	/// <summary>
	/// A factory of connection-string forms that exist only as Krypton forms.
	/// </summary>
	abstract class KryptonOnlyConnectionStringFormFactory : IConnectionStringFormFactory
	{
		public IConnectionStringEditorForm CreateForm()
		{
			return CreateKryptonForm();
		}

		protected abstract IConnectionStringEditorForm CreateKryptonForm();
	}
}
