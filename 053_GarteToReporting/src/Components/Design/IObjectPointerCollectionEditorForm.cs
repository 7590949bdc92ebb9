using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Components.Design
{
	/// <summary>
	/// The dialog that edits a collection of object pointers (the data sources of a report
	/// manager).
	/// </summary>
	internal interface IObjectPointerCollectionEditorForm : IFormBase
	{
		ObjectPointerCollection Objects { get; }
	}
}
