/*
 * Adds Raise, which invokes an EventHandler with the given sender and arguments only when it has
 * subscribers, so callers skip the null check.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.Client.Utils
{
    internal static class EventHandlerExtension
    {
        internal static void Raise<TEventArgs>(this EventHandler<TEventArgs> eventHandler, object sender, TEventArgs e) where TEventArgs : EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }
    }
}
