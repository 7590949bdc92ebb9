using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Components.Design
{
	/// <summary>
	/// The dialog that names an object pointer and picks the object it points at.
	/// </summary>
	internal interface IEditObjectNameForm : IFormBase
	{
		ObjectPointer EditObject { get; }
	}
}
