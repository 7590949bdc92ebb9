using System.Collections.Generic;
using GarteTo.Reporting.Designer.Listeners;

namespace GarteTo.Reporting.Designer
{
    /// <summary>
    /// Publisher class
    /// </summary>
    public class Publisher
    {
        /// <summary>
        /// Listeners are kept in the order attached; the base class never calls them, so a subclass
        /// that overrides NotifyListeners decides how they are used.
        /// </summary>
        protected List<IListener> listeners;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Publisher"/>.
        /// </summary>
        public Publisher()
        {
            listeners = new List<IListener>();
        }

        /// <summary>
        /// Attachs the specified listener.
        /// </summary>
        /// <param name="listener">The listener.</param>
        public void Attach(IListener listener)
        {
            // Duplicates and null are not checked, so the same listener can be added twice.
            listeners.Add(listener);
        }

        /// <summary>
        /// Notifies the listeners.
        /// </summary>
        public virtual void NotifyListeners()
        {
        }
    }
}
