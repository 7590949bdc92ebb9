/*
 * Adds a Raise extension that calls a generic event handler only when it is not null. It works on
 * a null delegate because extension methods accept a null receiver.
 */
using System;

namespace GarteTo.WinRT.Viewer.Utils
{
	internal static class EventHandlerExtension
	{
		internal static void Raise<TEventArgs>(this EventHandler<TEventArgs> eventHandler, object sender, TEventArgs e)
			where TEventArgs : EventArgs
		{
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}
	}
}
