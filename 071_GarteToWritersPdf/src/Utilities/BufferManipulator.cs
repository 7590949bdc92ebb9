using System;
using System.Text;

namespace GarteTo.Writers.Pdf.Utilities
{
	/// <summary>
	/// Provides a set of methods to manipulate byte buffer
	/// </summary>
	internal class BufferManipulator
	{
		// byte buffer
		private byte[] buffer;

		// current position in buffer
		private int position;

		/// <summary>
		/// Gets or sets the current position in buffer
		/// </summary>
		public int Position
		{
			get { return position; }
			set { position = value; }
		}

		/// <summary>
		/// Gets the buffer length
		/// </summary>
		public int Length
		{
			get { return buffer.Length; }
		}

		/// <summary>
		/// Initializes new instance of <see cref="BufferManipulator"/> class
		/// </summary>
		/// <param name="buffer">
		/// byte buffer
		/// </param>
		public BufferManipulator(byte[] buffer)
		{ this.buffer = buffer; }

		/// <summary>
		/// Reads a big-endian Unicode string of the specified byte length from current buffer
		/// </summary>
		public string ReadUnicodeString(int length)
		{
			string symbols = string.Empty;
			for (int i = 0; i < length / 2; i++)
			{
				int bight0 = ReadByte();
				int bight1 = ReadByte();

				// Each pair of bytes forms one UTF-16 code unit, high byte first; an odd length
				// leaves the last byte unread, so Position advances by length rounded down to
				// even.
				symbols = symbols + (char) ((bight0 << 8) + bight1);
			}

			return symbols;
		}

		public byte ReadByte()
		{ return buffer[position++]; }

		public short ReadShort()
		{
			byte bight0 = ReadByte();
			byte bight1 = ReadByte();

			// The sum is cast to short, so 0xFF 0xFE gives -2 rather than 65534.
			return (short) ((bight0 << 8) + bight1);
		}

		public ushort ReadUnsignedShort()
		{
			int bight0 = ReadByte();
			int bight1 = ReadByte();

			return (ushort) ((bight0 << 8) + bight1);
		}

		public char ReadChar()
		{
			int bight0 = ReadByte();
			int bight1 = ReadByte();

			return (char) ((bight0 << 8) + bight1);
		}

		public int ReadInt()
		{
			int bight0 = ReadByte();
			int bight1 = ReadByte();
			int bight2 = ReadByte();
			int bight3 = ReadByte();

			// Four bytes high first: 0x00 0x01 0x02 0x03 gives 66051; a first byte of 0x80 or more
			// yields a negative int.
			return (bight0 << 24) + (bight1 << 16) + (bight2 << 8) + bight3;
		}

		public long ReadLong()
		{ return (long) ReadInt() << 32 | (ReadInt() & 0xFFFFFFFF); }

		public void Read(byte[] buf, int index, int length)
		{
			for (int i = 0; i < length; i++)
			{
				// Only this method checks the end of the buffer; the other readers let the array
				// index throw instead.
				if (position >= buffer.Length)
					throw new ApplicationException("EOF");

				buf[index + i] = ReadByte();
			}
		}

		public void Read(byte[] buf)
		{ Read(buf, 0, buf.Length); }

		public string ReadString(int length)
		{
			// Each byte maps to one character through code page 1252, and Position then moves past
			// all length bytes.
			string symbols = Encoding.GetEncoding("windows-1252").GetString(buffer, position, length);
			position += length;

			return symbols;
		}

		/// <summary>
		/// No bounds check here, so Position may pass Length and the next read throws.
		/// </summary>
		public void Skip(int count)
		{ Position += count; }

		public void WriteUInt16(int value)
		{
			// Stores the low 16 bits high byte first; higher bits of value are dropped.
			buffer[position++] = (byte) ((value >> 8) & 0xFF);
			buffer[position++] = (byte) (value & 0xFF);
		}
	}
}
