// Stand-in for Silverlight's System.Windows.Documents.FontSource (System.Windows.dll): font data that text
// elements look their FontFamily up in. WPF looks fonts up by location, so the data is kept in a folder of its
// own, from which GetFontFamily gives WPF's family of a name.
using System;
using System.IO;
using System.Windows.Media;

namespace System.Windows.Documents
{
	/// <summary>
	/// A font file (or collection) given as a stream.
	/// </summary>
	public class FontSource
	{
		private readonly Uri _folder;

		/// <summary>
		/// Keeps the font data of the stream.
		/// </summary>
		public FontSource(Stream stream)
		{
			string folder = Path.Combine(Path.GetTempPath(), "FontSource", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			using (FileStream file = File.Create(Path.Combine(folder, "font.ttf")))
			{
				stream.CopyTo(file);
			}
			_folder = new Uri(folder + Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// The family of the given name in this font data (WPF's form of Silverlight's FontSource property).
		/// </summary>
		public FontFamily GetFontFamily(FontFamily family)
		{
			return new FontFamily(_folder, "./#" + family.Source);
		}
	}
}
