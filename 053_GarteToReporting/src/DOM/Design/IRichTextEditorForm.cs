/*
 * Contract for an editor form that exposes its text both as RTF and as plain text.
 */
using System;

using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.DOM.Design
{
	internal interface IRichTextEditorForm : IFormBase, IDisposable
	{
		string RtfText { get; set; }

		string SimpleText { get; set; }
	}
}
