/*
 * Exception dialog: ShowException shows an error over an owner form and returns Abort, Ignore or
 * IgnoreAll.
 */
namespace GarteTo.Reporting.Windows.Forms
{
	using System;
	using System.Windows.Forms;

	using GarteTo.Framework.Windows.Forms;
	using GarteTo.Reporting.Rendering;

	internal interface IExceptionDialog : GarteTo.Framework.Windows.Forms.IFormBase, IDisposable
	{
		ExceptionQueryResult ShowException(Exception e, Form owner);

		void ShowInternal();
	}
}
