using System.IO;
using System.IO.Compression;

namespace GarteTo.Writers.Pdf.Utilities
{
	/// <summary>
	/// Compresses a buffer into the zlib format that the PDF FlateDecode filter reads: a two-byte
	/// header, the deflate data and the Adler-32 checksum of the uncompressed bytes.
	/// </summary>
	internal class ZipBuffer
	{
		private byte[] compressedBuffer;
		private int uncompressedLength;

		public ZipBuffer(byte[] buffer)
		{
			uncompressedLength = buffer.Length;
			using (MemoryStream stream = new MemoryStream())
			{
				stream.WriteByte(0x78);
				stream.WriteByte(0x9C);
				using (DeflateStream deflate = new DeflateStream(stream, CompressionMode.Compress, true))
				{
					deflate.Write(buffer, 0, buffer.Length);
				}
				uint a = 1, b = 0;
				foreach (byte value in buffer)
				{
					a = (a + value) % 65521;
					b = (b + a) % 65521;
				}
				uint adler = (b << 16) | a;
				stream.WriteByte((byte)(adler >> 24));
				stream.WriteByte((byte)(adler >> 16));
				stream.WriteByte((byte)(adler >> 8));
				stream.WriteByte((byte)adler);
				compressedBuffer = stream.ToArray();
			}
		}

		/// <summary>
		/// Gets the compressed bytes; the array holds exactly CompressedLength bytes.
		/// </summary>
		public byte[] CompressedBuffer
		{
			get { return compressedBuffer; }
		}

		public int CompressedLength
		{
			get { return compressedBuffer.Length; }
		}

		public int UncompressedLength
		{
			get { return uncompressedLength; }
		}
	}
}
