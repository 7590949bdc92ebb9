/*
 * Event data that holds the sender passed at construction and exposes it read-only as
 * OriginalSender.
 */
namespace GarteTo.Framework.Windows.Forms
{
	using System;

	[ExcludeDocumentation]
	public class ExecEventArgs : EventArgs
	{
		private object originalSender;
		public object OriginalSender { get { return originalSender; } }

		public ExecEventArgs(object originalSender)
		{
			this.originalSender = originalSender;
		}
	}
}
