/*
 * Event data naming the page number whose queued render task FitPagesFrame dropped.
 */
using System;

namespace GarteTo.Reporting.WPF.DocumentProcessing
{
	internal class TaskRemovedEventArgs : EventArgs
	{
		private int _pageNumber;

		public TaskRemovedEventArgs(int pageNumber)
		{
			_pageNumber = pageNumber;
		}

		public int PageNumber
		{
			get { return _pageNumber; }
		}
	}
}
