/*
 * Declares four serializable exception types that derive directly from Exception and add no
 * fields, so each carries only a message and an optional inner exception. Three of them also
 * define the protected deserialization constructor.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [Serializable]
    public class ServiceTypeNotFoundException : Exception
    {
        /// <summary>
        /// The parameterless form leaves the message to Exception's default text.
        /// </summary>
        public ServiceTypeNotFoundException() { }
        public ServiceTypeNotFoundException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// The inner exception becomes InnerException, keeping the underlying failure reachable
        /// from a catch block.
        /// </summary>
        public ServiceTypeNotFoundException (string message, Exception inner) :
          base(message, inner)
        {

        }
    }

    [Serializable]
    public class ExecutionOutOfCacheException : Exception
    {
        public ExecutionOutOfCacheException() { }
        public ExecutionOutOfCacheException(string message) : base(message) { }
        public ExecutionOutOfCacheException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// The runtime's formatter calls this while deserializing; the base restores the message
        /// and inner exception from info, and there is no other state to read back.
        /// </summary>
        protected ExecutionOutOfCacheException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class NoCachedDocumentException : Exception
    {
        public NoCachedDocumentException() { }
        public NoCachedDocumentException(string message) : base(message) { }
        public NoCachedDocumentException(string message, Exception inner) : base(message, inner) { }
        protected NoCachedDocumentException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Uses the same constructor pattern as the two types above.
    /// </summary>
    [Serializable]
    public class NoDocumentException : Exception
    {
        public NoDocumentException() { }
        public NoDocumentException(string message) : base(message) { }
        public NoDocumentException(string message, Exception inner) : base(message, inner) { }
        protected NoDocumentException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
