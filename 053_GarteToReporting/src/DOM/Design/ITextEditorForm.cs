/*
 * Contract for a general text editor dialog whose only member of its own is the result text, which
 * can be both set and read.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Windows.Forms;

using GarteTo.Reporting.VelneNo.Syntax;
using GarteTo.Reporting.VelneNo.Common;

namespace GarteTo.Reporting.DOM.Design
{
	public interface ITextEditorForm : IFormBase, IDisposable
	{
		string ResultText { get; set; }
	}
}
