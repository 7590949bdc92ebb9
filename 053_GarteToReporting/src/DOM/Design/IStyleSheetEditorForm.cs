/*
 * Contract for a dialog that edits a style sheet exposed as one read-write property.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.DOM.Design
{
	interface IStyleSheetEditorForm : IFormBase, IDisposable
	{
		StyleSheet StyleSheet { get; set; }
	}
}
