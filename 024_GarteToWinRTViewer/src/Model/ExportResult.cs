/*
 * Holds the result of an export: either the data, file name and MIME type, or an error. Error and
 * IsSucceed can always be read, but Data, FileName and MimeType throw ServerSideException when an
 * error is present, so callers should check IsSucceed first.
 */
namespace GarteTo.WinRT.Viewer.Model
{
    public class ExportResult
    {
        private ExceptionDetailBase _exportError;
        private byte[] _data;
        private string _fileName;
        private string _mimeType;

        /// <summary>
        /// Throws, wrapping the stored error, whenever an error is present; it does nothing
        /// otherwise.
        /// </summary>
        private void CheckErrorState()
        {
            if (_exportError != null)
            {
                throw new ServerSideException(_exportError);
            }
        }

        /// <summary>
        /// If both data and an error are passed, the error wins: IsSucceed is false and the data
        /// cannot be read.
        /// </summary>
        public ExportResult(byte[] data, ExceptionDetailBase error, string fileName, string mimeType)
        {
            _data = data;
            _exportError = error;
            _fileName = fileName;
            _mimeType = mimeType;
        }

        /// <summary>
        /// Depends only on whether an error is present; null data still counts as success.
        /// </summary>
        public bool IsSucceed
        {
            get
            {
                return _exportError == null;
            }
        }

        public ExceptionDetailBase Error
        {
            get
            {
                return _exportError;
            }
        }

        public byte[] Data
        {
            get
            {
                CheckErrorState();
                return _data;
            }
        }

        public string FileName
        {
            get
            {
                CheckErrorState();
                return _fileName;
            }
        }

        public string MimeType
        {
            get
            {
                CheckErrorState();
                return _mimeType;
            }
        }
    }
}
