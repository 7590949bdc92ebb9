/*
 * Declares a dialog contract that edits an expression string through a read-write property.
 */
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Expressions.Design
{
	public interface IExpressionEditorForm : IFormBase
	{
		string Expression { get; set; }
	}
}
