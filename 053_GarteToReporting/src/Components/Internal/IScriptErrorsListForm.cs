/*
 * Contract for a window that lists script errors in a list box and shows a script exception over
 * an owner form.
 */
using System;
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Components.Internal
{
	public interface IScriptErrorsListForm : IFormBase, IDisposable
	{
		System.Windows.Forms.ListBox ErrorListBox { get; }

		void ShowException(ScriptException e, Form owner);
	}
}
