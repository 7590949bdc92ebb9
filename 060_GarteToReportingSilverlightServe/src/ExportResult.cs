/*
 * Data contract returned by an export call: the exported bytes, a status, error details, the MIME
 * type and the file extension. All five values come through the constructor. Each property also
 * has a setter so the serializer can fill it on the receiving side. ExceptionDetailBase's
 * Exception property is not a DataMember, so only messages and details reach the client.
 */
using GarteTo.Reporting.Silverlight.Server.Export.Html;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Silverlight.Server
{    
    [DataContractAttribute]
    public class ExportResult
    {
        private byte[] _exportBytes;
        private ExportStatus _exportStatus;
        private ExceptionDetailBase _exceptionDetails;
        private string _mimeType;
        private string _fileExtension;

        public ExportResult(byte[] exportBytes, ExportStatus exportStatus, ExceptionDetailBase exceptionDetails, string mimeType, string fileExtension)
        {
            _exportBytes = exportBytes;
            _exportStatus = exportStatus;
            _exceptionDetails = exceptionDetails;
            _mimeType = mimeType;
            _fileExtension = fileExtension;
        }

        [DataMember]
        public byte[] ExportBytes
        {
            get { return _exportBytes; }
            set { _exportBytes = value; }
        }

        [DataMember]
        public ExportStatus ExportStatus
        {
            get { return _exportStatus; }
            set { _exportStatus = value; }
        }

        [DataMember]
        public ExceptionDetailBase ExceptionDetails
        {
            get { return _exceptionDetails; }
            set { _exceptionDetails = value; }
        }

        [DataMember]
        public string MimeType
        {
            get { return _mimeType; }
            set { _mimeType = value; }
        }

        [DataMember]
        public string FileExtension
        {
            get { return _fileExtension; }
            set { _fileExtension = value; }
        }
    }   
}
