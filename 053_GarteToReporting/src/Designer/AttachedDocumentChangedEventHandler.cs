/*
 * Handler signature for the event raised when the attached document changes.
 */
using System;

namespace GarteTo.Reporting.Designer
{
	public delegate void AttachedDocumentChangedEventHandler(object sender,EventArgs args);
}
