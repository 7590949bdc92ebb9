using System;

namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// Provides data for events that provide both the old and new values.
    /// </summary>
    /// <typeparam name="T">The type of object that determines the value.</typeparam>
    public class OldNewEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OldNewEventArgs{T}" />
        /// class.
        /// </summary>
        /// <param name="oldValue">The previous value.</param>
        /// <param name="newValue">The value that will replace it.</param>
        public OldNewEventArgs(T oldValue, T newValue)
        {
            // Both values are fixed at construction; handlers receive a read-only pair.
            _oldValue = oldValue;
            _newValue = newValue;
        }

        /// <summary>
        /// Readonly, so the pair cannot be altered after the event is raised.
        /// </summary>
        private readonly T _oldValue;

        /// <summary>
        /// Gets the value being replaced.
        /// </summary>
        public T OldValue
        {
            get { return _oldValue; }
        }

        private readonly T _newValue;

        /// <summary>
        /// Gets the value that will replace the value being replaced.
        /// </summary>
        public T NewValue
        {
            get { return _newValue; }
        }
    }
}
