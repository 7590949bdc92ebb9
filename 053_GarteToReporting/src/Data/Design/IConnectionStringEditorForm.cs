/*
 * Contract for a connection string editor that also hands out its underlying Windows Forms form.
 */
using System;
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Data.Design
{
	public interface IConnectionStringEditorForm : IFormBase, IDisposable
	{
		string ConnectionString { get; set; }

		Form GetForm();
	}
}
