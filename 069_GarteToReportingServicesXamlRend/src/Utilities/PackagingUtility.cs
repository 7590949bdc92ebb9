using System.IO;
using System.IO.Compression;

namespace GarteTo.ReportingServices.XamlRendering.Utilities
{
	/// <summary>
	/// Packs the rendered document as the viewers unpack it: GZip.
	/// </summary>
	public static class PackagingUtility
	{
		/// <summary>
		/// Writes the bytes GZip-compressed into the stream, which stays open.
		/// </summary>
		public static void PackBytes(Stream stream, byte[] bytes)
		{
			using (GZipStream zip = new GZipStream(stream, CompressionMode.Compress, true))
			{
				zip.Write(bytes, 0, bytes.Length);
			}
		}
	}
}
