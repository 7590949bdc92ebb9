/*
 * Event data that hands the loaded Document to event handlers.
 */
using System;

namespace GarteTo.Reporting.Silverlight.Client
{
	public class DocumentLoadedEventArgs : EventArgs
	{
		public Document Document { get; set; }
	}
}
