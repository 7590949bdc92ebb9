/*
 * Contract for a dialog that edits a document's data source collection, given the type descriptor
 * context and service provider of the edit.
 */
using System;
using System.ComponentModel;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Data.Design
{
	interface IDocumentDataSourceCollectioinEditorForm : IFormBase, IDisposable
	{
		DocumentDataSourceCollection DataSourceCollection { get; set; }
		ITypeDescriptorContext Context { get; set; }
		IServiceProvider Provider { get; set; }
	}
}
