/*
 * Declares a dialog contract that edits a Border through a read-write property.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Drawing.Design
{
	public interface IBorderForm : IFormBase
	{
		Border Border { get; set; }
	}
}
