/*
 * Event data carrying a report service error detail and the current view model, with a Handled
 * flag handlers can set.
 */
using System;
using ReportServiceExceptionDetailBase = GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase;

namespace GarteTo.Reporting.Silverlight.Client
{
	public class ReportErrorEventArgs : EventArgs
	{
		public ReportServiceExceptionDetailBase Exception { get; set; }
		public ViewModel ViewModel { get; set; }
		public bool Handled { get; set; }
	}
}
