using System.Collections;
using System.Drawing;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Export;
using Xunit;

namespace GarteTo.Framework.Export.Tests
{
	public class FlashExportTests
	{
		/// <summary>
		/// bit is an absolute bit offset that advances by count; bits are read most significant
		/// first, as in SWF bit fields.
		/// </summary>
		private static int ReadBits(byte[] data, ref int bit, int count)
		{
			int value = 0;
			for (int i = 0; i < count; i++, bit++)
				value = (value << 1) | ((data[bit / 8] >> (7 - bit % 8)) & 1);
			return value;
		}

		[Fact]
		public void SwfHasValidHeaderFrameSizeAndDrawnShape()
		{
			MemoryStream stream = new MemoryStream();
			new FlashExport().Save(stream, delegate(GraphicStream graphics)
			{
				graphics.FillRectangle(Color.Red, new VectorRectangle(0, 0, 40, 60));
			}, new Vector(80, 60));
			byte[] data = stream.ToArray();

			Assert.Equal("FWS", System.Text.Encoding.ASCII.GetString(data, 0, 3));
			// FWS marks an uncompressed file, so the length field at byte 4 (little endian) must
			// equal the whole file.
			Assert.Equal(6, data[3]);
			Assert.Equal((uint)data.Length, System.BitConverter.ToUInt32(data, 4));

			// The frame RECT: field width in 5 bits, then Xmin, Xmax, Ymin, Ymax.
			int bit = 64;
			int bits = ReadBits(data, ref bit, 5);
			int xMin = ReadBits(data, ref bit, bits), xMax = ReadBits(data, ref bit, bits);
			int yMin = ReadBits(data, ref bit, bits), yMax = ReadBits(data, ref bit, bits);
			Assert.Equal(0, xMin);
			Assert.Equal(0, yMin);
			// The frame keeps the 80 by 60 proportion of the view, whatever the unit.
			Assert.Equal(xMax * 60, yMax * 80);

			// Tags after the frame rate and count: a shape placed on the frame, then ShowFrame and End.
			int offset = (bit + 7) / 8 + 4;
			ArrayList codes = new ArrayList();
			while (offset < data.Length)
			{
				int header = System.BitConverter.ToUInt16(data, offset);
				// The low 6 bits hold the length; the value 0x3F means a 32-bit length follows.
				int length = header & 0x3F;
				offset += 2;
				if (length == 0x3F)
				{
					length = System.BitConverter.ToInt32(data, offset);
					offset += 4;
				}
				codes.Add(header >> 6);
				offset += length;
			}
			// The tags must end exactly at the end of the file.
			Assert.Equal(data.Length, offset);
			Assert.True(codes.Contains(2) || codes.Contains(22) || codes.Contains(32), "no DefineShape tag");
			Assert.Contains(26, codes.ToArray());
			Assert.Equal(new object[] { 1, 0 }, codes.GetRange(codes.Count - 2, 2).ToArray());
		}
	}
}
