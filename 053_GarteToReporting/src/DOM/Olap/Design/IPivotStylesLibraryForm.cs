/*
 * Contract for a dialog that browses a library of pivot table styles and exposes the selected
 * style sheet as read-only.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Data.Olap;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	internal interface IPivotStylesLibraryForm : IFormBase, IDisposable
	{
		PivotTableStylesLibrary Library { get; set;}
		StyleSheet SelectedStyleSheet { get; }
	}
}
