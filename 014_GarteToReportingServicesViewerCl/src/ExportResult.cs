/*
 * Holds the result of a report export. It carries either the exported bytes with their file name
 * and MIME type, or the error detail the server returned. IsSucceed and Error can always be read,
 * but reading Data, FileName or MimeType after a failed export throws a ServerSideException that
 * wraps the stored error.
 */
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class ExportResult
    {
        ExceptionDetailBase _exportError;
        byte[] _data;
        string _fileName;
        string _mimeType;

        void CheckErrorState()
        {
            if (_exportError != null)
            {
                throw new ServerSideException(_exportError);
            }
        }

        public ExportResult(byte[] data, ExceptionDetailBase error, string fileName, string mimeType)
        {
            _data = data;
            _exportError = error;
            _fileName = fileName;
            _mimeType = mimeType;
        }

        /// <summary>
        /// Success means only that no error was given; the constructor does not check data, so Data
        /// may still be null.
        /// </summary>
        public bool IsSucceed { get { return _exportError == null; } }

        public ExceptionDetailBase Error { get { return _exportError; } }
        public byte[] Data { get { CheckErrorState(); return _data; } }
        public string FileName { get { CheckErrorState(); return _fileName; } }
        public string MimeType { get { CheckErrorState(); return _mimeType; } }
    }
}
