/*
 * Exception for failures during a dummy generate-script call. It provides the standard
 * constructors and a serialization constructor. The Create factory wraps another exception's text
 * in a message that tells script authors to check the engine's IsDummyCall property.
 */
using System;
using System.Runtime.Serialization;
using GarteTo.Framework.Utilities;

namespace GarteTo.Reporting.Rendering
{
    public class DummyCallException : Exception
    {
        public DummyCallException() : base("Exception was thrown while performing dummy generate script call")
        {
        }

        public DummyCallException(string message) : base(message)
        {
        }

        public DummyCallException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected DummyCallException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Builds the text from the exception's message plus its inner exception's message in
        /// parentheses. An IDescribableException replaces all of that with its Describe(true)
        /// output. The wrapped exception is not attached as InnerException.
        /// </summary>
        internal static DummyCallException Create(Exception internalException)
        {
            string message = internalException.Message;
            if (internalException.InnerException != null)
            {
                message += String.Format("({0})", internalException.InnerException.Message);
            }

            if (internalException is IDescribableException)
            {
                message = ((IDescribableException) internalException).Describe(true);
            }

            return new DummyCallException(
                String.Format("Exception '{0}' was thrown while performing dummy generate script call. Use IsDummyCall property of Engine object to check in script if current call is dummy.", message)); 
        }
    }
}
