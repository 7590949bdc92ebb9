/*
 * Contract for a dialog that edits a formatted text string under a settable title.
 */
using System;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.DOM.Design
{
	interface IFormattedTextEditorForm : IFormBase, IDisposable
	{
		string FormattedText { get; set; }

		string Title { get; set; }
	}
}
