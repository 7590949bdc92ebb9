/*
 * Exposes an event raised when the implementing object changes.
 */
using System;

namespace GarteTo.Reporting.Designer
{
	public interface INotifyObjectChanged
	{
		event EventHandler ObjectChanged;
	}
}
