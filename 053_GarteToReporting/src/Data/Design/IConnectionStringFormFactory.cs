/*
 * Factory that creates a connection string editor form each time it is asked.
 */
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Data.Design
{
	public interface IConnectionStringFormFactory
	{
		IConnectionStringEditorForm CreateForm();
	}
}
