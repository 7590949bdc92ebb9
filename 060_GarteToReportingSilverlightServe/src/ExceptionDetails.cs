using System;
using System.Runtime.Serialization;
using GarteTo.Framework.Utilities;

namespace GarteTo.Reporting.Silverlight.Server
{
    /// <summary>
    /// Serializable copy of an exception chain. The inner detail is passed in, not built from
    /// exception.InnerException. Its kinds are known types here, where Mono's WCF looks for them
    /// (it does not apply the contract's ServiceKnownType).
    /// </summary>
    [DataContract]
    [KnownType(typeof(NoCachedDocumentExceptionDetail))]
    public class ExceptionDetailBase
    {
        public ExceptionDetailBase(Exception exception, ExceptionDetailBase innerException)
        {
            this.Exception = exception;
            // exception must not be null, because its Message is read at once.
            this.Message = exception.Message;
            this.InnerException = innerException;

            var describableException = exception as IDescribableException;
            if (describableException != null)
            {
                // Filled only for exceptions that can describe themselves, otherwise Details stays
                // null.
                this.Details = describableException.Describe(true);
            }
        }

        public ExceptionDetailBase(Exception exception) : this(exception, null)
        {
        }

        [DataMember]
        public ExceptionDetailBase InnerException { get; set; }

        [DataMember]
        public string Message { get; private set; }

        [DataMember]
        public string Details { get; private set; }

        /// <summary>
        /// Not a DataMember, so the original exception stays on the server and is never serialized.
        /// </summary>
        public Exception Exception { get; private set; }
    }

    /// <summary>
    /// Adds no data. It marks an out-of-cache failure by its type alone.
    /// </summary>
    [DataContract]
    public class NoCachedDocumentExceptionDetail : ExceptionDetailBase
    {
        public NoCachedDocumentExceptionDetail(Exception exception, ExceptionDetailBase innerException)
            : base(exception, innerException)
        { 
        }

        public NoCachedDocumentExceptionDetail(Exception exception) : base(exception)
        {
        }
    }
}
