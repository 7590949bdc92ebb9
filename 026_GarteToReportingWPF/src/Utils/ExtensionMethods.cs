/*
 * Provides two small helpers: raising an event when it has subscribers, and adding a sequence to a
 * collection.
 */
using System;
using System.Collections.Generic;

namespace GarteTo.Reporting.WPF.Utils
{
    internal static class EventHandlerExtension
    {
        internal static void Raise<TEventArgs>(this EventHandler<TEventArgs> eventHandler, object sender, TEventArgs e)
            where TEventArgs : EventArgs
        {
            // A null handler means no subscribers, so the call does nothing.
            if (eventHandler != null)
                eventHandler(sender, e);
        }
    }

    internal static class ICollectionExtension
    {
        internal static void AddRange<T>(this System.Collections.Generic.ICollection<T> collection, IEnumerable<T> items)
        {
            // Items are added one at a time, so an observable collection raises one change
            // notification per item.
            foreach (var item in items)
                collection.Add(item);
        }
    }
}
