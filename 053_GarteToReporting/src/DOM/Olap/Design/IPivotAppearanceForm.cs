/*
 * Contract for a dialog that edits pivot table styles in a style sheet, with a prefix for the
 * style names it works with.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	public interface IPivotAppearanceForm : IFormBase, IDisposable
	{
        string StyleNamePrefix { get; set; }
        StyleSheet StyleSheet { get; set; }
        PivotTableStyles Styles { get; set;}        
	}
}
