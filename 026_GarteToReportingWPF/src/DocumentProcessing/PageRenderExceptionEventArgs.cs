/*
 * Event data that carries the exception raised while rendering a page. The exception is set once
 * in the constructor and is read-only afterwards.
 */
using System;

namespace GarteTo.Reporting.WPF.DocumentProcessing
{
	internal class PageRenderExceptionEventArgs : EventArgs
	{
		private Exception _exception;

		public Exception Exception
		{
			get { return _exception; }
		}

		public PageRenderExceptionEventArgs(Exception exception)
		{
			_exception = exception;
		}
	}
}
