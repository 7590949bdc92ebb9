/*
 * Serializable exception detail that can wrap a nested detail; both constructors only forward to
 * ExceptionDetailBase and add no members.
 */
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Server
{
    [DataContract]
    public class NoCachedDocumentExceptionDetail : ExceptionDetailBase
    {
        public NoCachedDocumentExceptionDetail(System.Exception exception) : base(exception)
        {
        }

        public NoCachedDocumentExceptionDetail(System.Exception exception, ExceptionDetailBase innerException)
            : base(exception, innerException)
        {
        }
    }
}
