/*
 * Invokes a generic event handler only when it has subscribers, so callers can raise events
 * without their own null check.
 */
namespace GarteTo.ReportingServices.Viewer.Client.Utils {
    using System;

    static class EventHandlerExtension {
        internal static void Raise<TEventArgs>(this EventHandler<TEventArgs> eventHandler, object sender, TEventArgs e) where TEventArgs : EventArgs {
            if (eventHandler != null) {
                eventHandler(sender, e);
            }
        }
    }
}
