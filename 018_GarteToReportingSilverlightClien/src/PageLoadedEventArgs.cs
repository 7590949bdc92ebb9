/*
 * Event data naming the document and the number of the loaded page.
 */
using System;

namespace GarteTo.Reporting.Silverlight.Client
{
	public class PageLoadedEventArgs : EventArgs
	{
		public Document Document { get; set; }
		public int PageNumber { get; set; }
	}
}
