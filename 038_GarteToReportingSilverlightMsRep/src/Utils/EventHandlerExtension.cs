/*
 * Lets callers raise a generic event without writing their own null check.
 */
using System;

namespace GarteTo.Reporting.Silverlight.Client.Utils
{
    internal static class EventHandlerExtension
    {
        #region Extension Methods

        /// <summary>
        /// Raises an event if it has subscribers.
        /// </summary>
        internal static void Raise<TEventArgs>(this EventHandler<TEventArgs> eventHandler, object sender, TEventArgs e)
            where TEventArgs : EventArgs
        {
            // With no subscribers the delegate is null, and the call does nothing.
            if (eventHandler != null)
                eventHandler(sender, e);
        }
        #endregion
    }
}
