namespace GarteTo.ReportingServices.Viewer.Server
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Detail of error raised when a configured service type is not found.
    /// </summary>
    [DataContract]
    public class ServiceTypeNotFoundExceptionDetail : ExceptionDetailBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceTypeNotFoundExceptionDetail"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public ServiceTypeNotFoundExceptionDetail(Exception exception) : base(exception)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceTypeNotFoundExceptionDetail"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public ServiceTypeNotFoundExceptionDetail(Exception exception, ExceptionDetailBase innerException) : base(exception, innerException)
        {
        }
    }
}
