namespace GarteTo.ReportingServices.Viewer.Server
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Detail of error raised when a report execution is no longer in cache. Contains message and maybe an exception inner object 
    /// and could be delivered to the client as a part of SOAP fault.
    /// </summary>
    [DataContract]
    public class ExecutionOutOfCacheExceptionDetail : ExceptionDetailBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionOutOfCacheExceptionDetail"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public ExecutionOutOfCacheExceptionDetail(Exception exception) : base(exception)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionOutOfCacheExceptionDetail"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public ExecutionOutOfCacheExceptionDetail(Exception exception, ExceptionDetailBase innerException) : base(exception, innerException)
        {
        }
    }
}
