using System;

namespace ZenroRo.Eeprom.Common.Logging
{
    /// <summary>
    /// Provides an interface for classes that log errors.
    /// </summary>
    public interface IErrorLogger : ILogger
    {
        /// <summary>
        /// Writes the specified message directly as an error string to the error log.
        /// </summary>
        /// <param name="message">The message to write.</param>
        void WriteError(string message);

        /// <summary>
        /// Converts an exception to a string and writes it to the error log.
        /// </summary>
        /// <param name="ex">The exception to write.</param>
        /// <remarks>
        /// This overload will assume the inner exceptions are not important in the context
        /// of the error.
        /// </remarks>
        void WriteError(Exception ex);

        /// <summary>
        /// Writes the specified exception with a custom error message to the error log.
        /// </summary>
        /// <param name="ex">The exception to write.</param>
        /// <param name="message">The custom message to write in addition to the exception.</param>
        /// <remarks>
        /// This overload will assume the inner exceptions are not important in the context
        /// of the error.
        /// </remarks>
        void WriteError(Exception ex, string message);

        /// <summary>
        /// Combines the exception specified with a custom error message to the error log.
        /// </summary>
        /// <param name="ex">The exception to include in the error log.</param>
        /// <param name="message">The message to include in the error log.</param>
        /// <param name="includeInner">True to include inner exceptions and their stack backtraces;
        /// False to include only the specific exception and no inner exceptions.</param>
        void WriteError(Exception ex, string message, bool includeInner);
    }
}
