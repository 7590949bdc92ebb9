using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// The exception that is thrown when a file read by one of the EEPROM readers is not in the
    /// expected format.
    /// </summary>
    [Serializable()]
    public class FileFormatException : Exception
    {
        private int _lineNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileFormatException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public FileFormatException(string message) : this(message, 0) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileFormatException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="lineNumber">The 1-based line of the file holding the error.</param>
        public FileFormatException(string message, int lineNumber) : base(message)
        {
            _lineNumber = lineNumber;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileFormatException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that caused this one.</param>
        public FileFormatException(string message, Exception innerException) : this(message, innerException, 0) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileFormatException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that caused this one.</param>
        /// <param name="lineNumber">The 1-based line of the file holding the error.</param>
        public FileFormatException(string message, Exception innerException, int lineNumber) : base(message, innerException)
        {
            _lineNumber = lineNumber;
        }

        protected FileFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _lineNumber = info.GetInt32("LineNumber");
        }

        /// <summary>
        /// Gets the 1-based line of the file holding the error, or 0 when it is not known.
        /// </summary>
        public int LineNumber
        {
            get { return _lineNumber; }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("LineNumber", _lineNumber);
        }
    }
}
