using System.IO;

namespace GarteTo.Writers.Pdf.Utilities
{
	/// <summary>
	/// Provides a set of methods to write binary data to a stream
	/// </summary>
	internal class ExtendedStreamWriter
	{
		// stream instance to write in
		private Stream stream;

		// byte offset in current stream
		private long position;

		/// <summary>
		/// Initializes new instance of <see cref="ExtendedStreamWriter"/> class
		/// </summary>
		/// <param name="stream">
		/// stream instance to write in
		/// </param>
		public ExtendedStreamWriter(Stream stream)
		{
			this.stream = stream;
		}

		/// <summary>
		/// Gets or sets byte offset in current stream
		/// </summary>
		public long Position
		{
			get
			{
				// For a seekable stream the stream's own position is used, so the counter matters
				// only for forward-only streams, where it counts bytes written through this writer
				// since construction.
				if (stream.CanSeek)
					return stream.Position;
				return position;
			}
			set
			{
				position = value;
				// Setting the stream's position throws on a non-seekable stream, so this setter is
				// usable only when CanSeek is true.
				stream.Position = value;
			}
		}

		/// <summary>
		/// Writes an integer value in current stream
		/// </summary>
		/// <param name="value">
		/// value to be written
		/// </param>
		public void Write(int value)
		{
			stream.WriteByte((byte)((value >> 24) & 0xFF));
			stream.WriteByte((byte)((value >> 16) & 0xFF));
			stream.WriteByte((byte)((value >> 8) & 0xFF));
			// Writes four bytes high first: 66051 becomes 0x00 0x01 0x02 0x03.
			stream.WriteByte((byte)((value >> 0) & 0xFF));
			position += 4;
		}

		/// <summary>
		/// Writes an unsigned integer value in current stream
		/// </summary>
		/// <param name="value">
		/// value to be written
		/// </param>
		public void Write(uint value)
		{ Write((int)value); }

		/// <summary>
		/// Writes a string in current stream
		/// </summary>
		/// <param name="value">
		/// string to be written
		/// </param>
		public void Write(string value)
		{
			var bytes = new byte[value.Length];
			for (int i = 0; i < value.Length; i++)
				bytes[i] = (byte)value[i];

			Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Writes a string in the current stream and a new line 
		/// </summary>
		/// <param name="value">
		/// string to be written
		/// </param>
		public void WriteLine(string value)
		{ Write(value + "\n"); }

		/// <summary>
		/// Writes an unsigned short integer value in current stream
		/// </summary>
		/// <param name="value">
		/// value to be written
		/// </param>
		public void Write(ushort value)
		{ Write((short)value); }

		/// <summary>
		/// Writes a short integer value in current stream
		/// </summary>
		/// <param name="value">
		/// value to be written
		/// </param>
		public void Write(short value)
		{
			stream.WriteByte((byte)((value >> 8) & 0xFF));
			stream.WriteByte((byte)((value >> 0) & 0xFF));

			position += 2;
		}

		/// <summary>
		/// Writes an unsigned byte value in current stream
		/// </summary>
		/// <param name="value">
		/// value to be written
		/// </param>
		public void Write(byte value)
		{
			stream.WriteByte((byte)(value & 0xFF));
			++position;
		}

		/// <summary>
		/// Writes specified bytes in current stream
		/// </summary>
		/// <param name="buffer">
		/// array of bytes
		/// </param>
		/// <param name="offset">
		/// zero-based byte offset in buffer at which to begin copying bytes to the current stream
		/// </param>
		/// <param name="length">
		/// number of bytes to be written to the current stream
		/// </param>
		public void Write(byte[] buffer, int offset, int length)
		{
			stream.Write(buffer, offset, length);
			position += length;
		}

		/// <summary>
		/// Writes an array of bytes in the current stream
		/// </summary>
		/// <param name="buffer">
		/// byte array to be written
		/// </param>
		public void Write(byte[] buffer)
		{ Write(buffer, 0, buffer.Length); }

		/// <summary>
		/// Fill in current stream
		/// </summary>
		/// <param name="count">
		/// number of bytes to be written
		/// </param>
		public void Fill(int count)
		{Write(new byte[count], 0, count); }
	}
}
