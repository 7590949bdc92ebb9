/*
 * Wraps another stream and forwards every member to it. Disposing the wrapper detaches it: later
 * calls throw ObjectDisposedException, while the inner stream itself stays open.
 */
using System;
using System.IO;
namespace GarteTo.Reporting.WPF.Utils
{
	internal class WrapStream : Stream
	{
		private Stream _wrappedStream;

		public WrapStream(Stream wrappedStream)
		{
			_wrappedStream = wrappedStream;
		}
		public override bool CanRead
		{
			get { VerifyObjectState(); return _wrappedStream.CanRead; }
		}

		public override bool CanSeek
		{
			get { VerifyObjectState(); return _wrappedStream.CanSeek; }
		}

		public override bool CanWrite
		{
			get { VerifyObjectState(); return _wrappedStream.CanWrite; }
		}

		public override void Flush()
		{
			VerifyObjectState();
			_wrappedStream.Flush();
		}

		public override long Length
		{
			get { VerifyObjectState(); return _wrappedStream.Length; }
		}

		public override long Position
		{
			get { VerifyObjectState(); return _wrappedStream.Position; }
			set { VerifyObjectState(); _wrappedStream.Position = value; }
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			VerifyObjectState();
			return _wrappedStream.Read(buffer, offset, count);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			VerifyObjectState();
			return _wrappedStream.Seek(offset, origin);
		}

		public override void SetLength(long value)
		{
			VerifyObjectState();
			_wrappedStream.SetLength(value);
		}

		public override void Write(byte[] buffer, int offset, int count)
		{

			VerifyObjectState();
			_wrappedStream.Write(buffer, offset, count);
		}


		protected override void Dispose(bool disposing)
		{
			// Drops the reference without disposing the inner stream, so whoever created that
			// stream still has to close it.
			if (disposing)
			{
				_wrappedStream = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every forwarded member calls this first, so any use after Dispose fails with
		/// ObjectDisposedException instead of a NullReferenceException.
		/// </summary>
		private void VerifyObjectState()
		{
			if (_wrappedStream == null)
			{
				throw new ObjectDisposedException("WrapStream");
			}

		}

	}
}
