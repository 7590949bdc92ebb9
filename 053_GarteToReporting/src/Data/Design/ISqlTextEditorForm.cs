/*
 * Contract for a SQL text editor that lists parameters and has a settable parameter character and
 * parameter mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Data.Design
{
	interface ISqlTextEditorForm : IFormBase, IDisposable
	{
		string SqlText { get; set;}

		List<string> Parameters { get;}
		char ParameterChar { get; set;}
		ParameterMode ParameterMode { get; set;}
	}
}
