using System.IO;

namespace GarteTo.Writers.Pdf.Utilities
{
	/// <summary>
	/// Provides a set of methods to read binary data from a stream
	/// </summary>
	internal class ExtendedStreamReader
	{
		// stream instance
		private Stream stream;

		/// <summary>
		/// Initializes new instance of <see cref="ExtendedStreamReader"/> class
		/// </summary>
		/// <param name="stream">
		/// stream instance
		/// </param>
		public ExtendedStreamReader(Stream stream)
		{ this.stream = stream; }

		/// <summary>
		/// Gets or sets the position within the current stream
		/// </summary>
		public long Position
		{
			get { return stream.Position; }
			set { stream.Position = value; }
		}

		/// <summary>
		/// Gets the length in bytes of the stream
		/// </summary>
		public long Length
		{
			get { return stream.Length; }
		}

		/// <summary>
		/// Reads specified bytes from the current stream and advance the current position within the stream
		/// </summary>
		/// <param name="length">
		/// number of bytes to be read
		/// </param>
		/// <returns>
		/// read data
		/// </returns>
		public byte[] Read(long length)
		{
			byte[] data = new byte[length];
			// Reading repeats until the array is filled; only the end of the stream leaves trailing
			// zero bytes in the array.
			int offset = 0;
			while (offset < length)
			{
				int count = stream.Read(data, offset, (int) length - offset);
				if (count <= 0)
					break;
				offset += count;
			}
			return data;
		}

		/// <summary>
		/// Reads an integer from the current stream and advances the current position
		/// </summary>
		/// <returns>
		/// read integer
		/// </returns>
		public int ReadInt()
		{
			int bight0 = stream.ReadByte();
			int bight1 = stream.ReadByte();
			int bight2 = stream.ReadByte();
			int bight3 = stream.ReadByte();

			// At end of stream ReadByte returns -1, which is summed in as is, so a truncated value
			// comes out wrong rather than throwing.
			return (bight0 << 24) + (bight1 << 16) + (bight2 << 8) + bight3;
		}

		/// <summary>
		/// Reads an unsigned byte from the current stream and advances the current position
		/// </summary>
		/// <returns>
		/// read byte
		/// </returns>
		public int ReadUInt8()
		{
			// Returns -1 at end of stream instead of throwing.
			return stream.ReadByte();
		}

		/// <summary>
		/// Reads an unsigned short integer from the current stream and advances the current position
		/// </summary>
		/// <returns>
		/// read unsigned short integer
		/// </returns>
		public int ReadUInt16()
		{
			int bight0 = stream.ReadByte();
			int bight1 = stream.ReadByte();

			return (bight0 << 8) + bight1;
		}

		/// <summary>
		/// Reads an short integer from the current stream and advances the current position
		/// </summary>
		/// <returns>
		/// read short integer
		/// </returns>
		public int ReadInt16()
		{
			// Each byte is widened to short as 0..255, and the sum is narrowed back to short so
			// that 0xFF 0xFE gives -2.
			short bight0 = (short) stream.ReadByte();
			short bight1 = (short) stream.ReadByte();

			return unchecked((short) ((bight0 << 8) + bight1));
		}

		/// <summary>
		/// Reads a four-byte integer from the current stream and advances the current position
		/// </summary>
		/// <returns>
		/// read integer
		/// </returns>
		public long ReadUInt32()
		{ return unchecked((uint) ReadInt()); }

		/// <summary>
		/// Reads string fro mthe current stream and advances the current position
		/// </summary>
		/// <param name="length">
		/// number of bytes to be read in string
		/// </param>
		/// <returns>
		/// read string
		/// </returns>
		public string ReadString(int length)
		{
			string str = string.Empty;
			for (int i = 0; i < length; i++)
			{
				var symbol = stream.ReadByte();
				// Each byte becomes the char with the same code, a Latin-1 mapping unlike the code
				// page 1252 used by BufferManipulator.ReadString.
				str += (char) symbol;
			}

			return str;
		}

		/// <summary>
		/// Reads a big-endian Unicode string of the specified byte length from current stream
		/// </summary>
		public string ReadUnicodeString(int length)
		{
			string symbols = string.Empty;
			for (int i = 0; i < length / 2; i++)
			{
				var bight0 = stream.ReadByte();
				var bight1 = stream.ReadByte();

				// An odd length leaves the final byte unread.
				symbols = symbols + (char) ((bight0 << 8) + bight1);
			}

			return symbols;
		}

		/// <summary>
		/// Skip certain amount of symbols in current stream
		/// </summary>
		/// <param name="count">
		/// number of bytes to skip
		/// </param>
		public void Skip(int count)
		{ stream.Position += count; }
	}
}
