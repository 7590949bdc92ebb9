/*
 * Declares a dialog contract that edits a Fill through a read-write property.
 */
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Drawing.Design
{
	public interface IFillEditorForm : IFormBase
	{
		Fill Fill { get; set;}
	}
}
