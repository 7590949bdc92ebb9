/*
 * Declares an exception type that carries only a caller-supplied message.
 */
namespace GarteTo.Framework.Licensing
{
    using System;

    public class TrialIsExpiredException : Exception
    {
        /// <summary>
        /// The message goes straight to Exception; no inner exception is accepted.
        /// </summary>
        public TrialIsExpiredException(string message) : base(message) { }
    }
}
