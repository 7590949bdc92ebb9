using System;

namespace GarteTo.Reporting.WPF.Model
{
	/// <summary>
	/// Contains the result of exporting.
	/// </summary>
	public class ExportResult
	{
        /// <summary>
        /// Initializes a new instance of <see cref="ExportResult"/>.
        /// </summary>
	    public ExportResult(byte[] exportBytes, ExportStatus exportStatus, Exception exception, string mimeType, string fileExtension)
        {
            // The fields are stored as given and no argument is checked, so any of them may be
            // null.
            _exportBytes = exportBytes;
            _exportStatus = exportStatus;
            _exception = exception;
	        _mimeType = mimeType;
            _fileExtension = fileExtension;
	    }

        private byte[] _exportBytes;
        private ExportStatus _exportStatus;
        private string _mimeType;
        private string _fileExtension;
        /// <summary>
        /// Exception holds the failure cause alongside ExportStatus, and ExportBytes may be null in
        /// that case.
        /// </summary>
        private Exception _exception;

        /// <summary>
        /// Export bytes.
        /// </summary>
        public byte[] ExportBytes
        {
            get { return _exportBytes; }
            set { _exportBytes = value; }
        }

        /// <summary>
        /// Export status.
        /// </summary>
        public ExportStatus ExportStatus
        {
            get { return _exportStatus; }
            set { _exportStatus = value; }
        }

        /// <summary>
        /// Mime type.
        /// </summary>
        public string MimeType
        {
            get { return _mimeType; }
            set { _mimeType = value; }
        }

        /// <summary>
        /// File extension.
        /// </summary>
        public string FileExtension
        {
            get { return _fileExtension; }
            set { _fileExtension = value; }
        }

        /// <summary>
        /// Export exception.
        /// </summary>
        public Exception Exception 
	    {
	        get { return _exception; }
            set { _exception = value; }
	    }
    }
}
