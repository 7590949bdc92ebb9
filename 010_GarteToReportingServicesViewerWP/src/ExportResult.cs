using System;

namespace GarteTo.ReportingServices.Viewer.WPF
{
	/// <summary>
	/// Content of the exported document.
	/// </summary>
	public class ExportResult
	{
		/// <summary>
		/// Once the export has failed, reading a result throws, and the export error is kept as the
		/// inner exception.
		/// </summary>
		private void CheckErrorState()
		{
			if (_exportError != null)
				throw new InvalidOperationException("Error occured while executing operation", _exportError);
		}

		/// <summary>
		/// Initializes instance of <see cref="ExportResult"/>.
		/// </summary>
		/// <param name="data">Document content.</param>
		/// <param name="error">Error object.</param>
		/// <param name="fileName">File name.</param>
		/// <param name="mimeType">Mime type.</param>
		public ExportResult(byte[] data, Exception error, string fileName, string mimeType)
		{
			_data = data;
			_exportError = error;
			_fileName = fileName;
			_mimeType = mimeType;
		}

		/// <summary>
		/// Indicates whether export operation was completed sucessfully.
		/// </summary>
		public bool IsSucceed
		{
			get
			{
				// Success means only that no error was recorded; Data may still be null.
				return _exportError == null;
			}
		}

		/// <summary>
		/// Gets error occured during exporting. <see langword="Null"/> - no error.
		/// </summary>
		public Exception Error
		{
			// Error can be read without throwing, so check it or IsSucceed before reading the
			// result.
			get
			{
				return _exportError;
			}
		}

		/// <summary>
		/// Content of the report.
		/// </summary>
		public byte[] Data
		{
			get
			{
				CheckErrorState();
				return _data;
			}
		}

		/// <summary>
		/// Generated file name.
		/// </summary>
		public string FileName
		{
			get
			{
				CheckErrorState();
				return _fileName;
			}
		}

		/// <summary>
		/// Mime type for exported document.
		/// </summary>
		public string MimeType
		{
			get
			{
				CheckErrorState();
				return _mimeType;
			}
		}

		private System.Exception _exportError;
		private byte[] _data;
		private string _fileName;
		private string _mimeType;
	}
}
