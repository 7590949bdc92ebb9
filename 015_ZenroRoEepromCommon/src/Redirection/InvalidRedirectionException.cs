/*
 * Signals that a redirection file's contents are malformed, optionally carrying the line number
 * where parsing failed; every constructor forwards to the FileFormatException base.
 */
using System;
using System.Runtime.Serialization;

namespace ZenroRo.Eeprom.Common.Redirection
{
    [Serializable()]
    public class InvalidRedirectionException : FileFormatException
    {
        private const String DefaultMessage = "The selected file is not a valid redirection file.";

        /// <summary>
        /// Without arguments, the fixed default message is used.
        /// </summary>
        public InvalidRedirectionException() : this(DefaultMessage) { }

        public InvalidRedirectionException(string message) : base(message) { }
        public InvalidRedirectionException(string message, int lineNumber) : base(message, lineNumber) { }

        public InvalidRedirectionException(string message, Exception innerException) : base(message, innerException) { }
        public InvalidRedirectionException(string message, Exception innerException, int lineNumber) : base(message, innerException, lineNumber) { }

        /// <summary>
        /// Rebuilds the exception from serialized data, matching the Serializable attribute.
        /// </summary>
        protected InvalidRedirectionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
