namespace GarteTo.ReportingServices.Viewer.Server
{
    using System;
    using System.Runtime.Serialization;
    using System.Net;

    /// <summary>
    /// Detail of exception. Contains message and exception inner objects 
    /// and could be delivered to the client as a part of SOAP fault. The kinds of IReportService's
    /// ServiceKnownType list are known types here too, as Mono's WCF applies only these.
    /// </summary>
    [DataContract]
    [KnownType(typeof(NoCachedDocumentExceptionDetail))]
    [KnownType(typeof(ServiceTypeNotFoundExceptionDetail))]
    [KnownType(typeof(ProcessingExceptionDetail))]
    [KnownType(typeof(ExecutionNotFoundExceptionDetail))]
    [KnownType(typeof(ExecutionOutOfCacheExceptionDetail))]
    public class ExceptionDetailBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDetailBase"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public ExceptionDetailBase(Exception exception)
            : this(exception, null)
        {
        }
       
        private string BuildMessage(Exception exception)
        {
            string message = exception.Message;
            // Only an exact WebException gets the response address appended; subclasses keep just
            // the message.
            if (exception.GetType() == typeof(WebException))
            {
                WebException webException = ((WebException)exception);
                if (webException.Response != null)
                {
                    // With no response, for example when the connection failed, no address is
                    // appended.
                    message += "\r\n" + string.Format("Response URI: {0}", webException.Response.ResponseUri);
                }
            }
            return message;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDetailBase"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public ExceptionDetailBase(Exception exception, ExceptionDetailBase innerException)
        {
            // Exception has no DataMember attribute, so it stays on the server; only Message and
            // InnerException reach the client.
            Exception = exception;
            Message = BuildMessage(exception);
            InnerException = innerException;
        }

        /// <summary>
        /// Gets or sets the inner exception.
        /// </summary>
        [DataMember]
        public ExceptionDetailBase InnerException { get; set; }

        /// <summary>
        /// Gets or sets the error string.
        /// </summary>
        /// <value>The error string.</value>
        [DataMember]
        public string Message { get; private set; }

        /// <summary>
        /// Gets the exception.
        /// </summary>
        public Exception Exception { get; private set; }
    }
}
