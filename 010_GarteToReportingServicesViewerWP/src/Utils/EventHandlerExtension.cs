namespace GarteTo.ReportingServices.Viewer.WPF.Utils
{
    using System;
    using System.Windows;

    /// <summary>
    /// Item for <see cref="GarteTo.ReportingServices.Viewer.WPF.Utils.EventHandlerExtension"/>
    /// </summary>
    internal static class EventHandlerExtension
    {
        /// <summary>
        /// Raise event
        /// </summary>
        /// <typeparam name="TEventArgs">Type Event Args</typeparam>
        /// <param name="eventHandler">this</param>
        /// <param name="sender">Sender</param>
        /// <param name="e">event args</param>
        internal static void Raise<TEventArgs>(
            this EventHandler<TEventArgs> eventHandler,
            object sender,
            TEventArgs e)
            where TEventArgs : EventArgs
        {
            // A null handler means no subscribers, so raising is then a no-op instead of a
            // NullReferenceException. The handler is invoked on the calling thread.
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }
    }
}
