/*
 * Contract for a script editor form whose script text and title can be read and written, and to
 * which a parser is attached.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.VelneNo;
using GarteTo.Reporting.VelneNo.Common;
using GarteTo.Reporting.VelneNo.Syntax;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM.Design
{
	internal interface IScriptEditorForm : IFormBase, IDisposable
	{
		string ScriptText {get; set;}

		/// <summary>
		/// Write-only, so callers can place the form but cannot read its position back through this
		/// contract.
		/// </summary>
		System.Drawing.Point Position { set;}

		string Title { get; set; }

        Parser Parser { get; set; }
        
    }
}
