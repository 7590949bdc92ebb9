/*
 * Event data carrying the exception that stopped a render queue's worker; it is passed to
 * RenderProcessingException subscribers.
 */
using System;

namespace GarteTo.Reporting.WPF.DocumentProcessing
{
	internal class RenderQueueExceptionEventArgs : EventArgs
	{
		private Exception _exception;

		public Exception Exception
		{
			get { return _exception; }
		}

		public RenderQueueExceptionEventArgs(Exception exception)
		{
			_exception = exception;
		}
	}
}
