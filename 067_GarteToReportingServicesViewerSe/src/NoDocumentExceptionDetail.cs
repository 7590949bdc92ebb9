/*
 * Serializable exception detail with an optional nested detail; both constructors forward to
 * ExceptionDetailBase without adding members.
 */
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Server
{
    [DataContract]
    public class NoDocumentExceptionDetail : ExceptionDetailBase
    {
        public NoDocumentExceptionDetail(System.Exception exception) : base(exception)
        {
        }

        public NoDocumentExceptionDetail(System.Exception exception, ExceptionDetailBase innerException)
            : base(exception, innerException)
        {
        }
    }

}
