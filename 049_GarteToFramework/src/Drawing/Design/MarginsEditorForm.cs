/*
 * Declares a service that reports the current measure unit, and a dialog contract that edits
 * Margins in a given Unit with a settable form border style.
 */
using GarteTo.Framework.Windows.Forms;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework.Windows.Forms.Design;

namespace GarteTo.Framework.Drawing.Design
{
	[ExcludeDocumentation]
	public interface IMeasureUnitService
	{
		Unit MeasureUnit { get; }

	}

	public interface IMarginsEditorForm : IFormBase
	{
		Margins Margins { get; set; }
		Unit Unit { get; set; }
		FormBorderStyle FormBorderStyle { get; set; }

	}
}
