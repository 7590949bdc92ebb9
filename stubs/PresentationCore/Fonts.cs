// Stand-in for WPF's font classes (PresentationCore: System.Windows.Media.Fonts, FontFamily, FamilyTypeface,
// FamilyTypefaceCollection, LanguageSpecificStringDictionary), which Mono does not ship. Reads the family names
// (name table, name id 1) and the weight (OS/2 table) of a TrueType/OpenType file; other files give no family.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Markup;

namespace System.Windows.Media
{
	/// <summary>
	/// Font families held by font files.
	/// </summary>
	public static class Fonts
	{
		/// <summary>
		/// The family of a font file (empty when the file is no TrueType/OpenType font).
		/// </summary>
		public static ICollection<FontFamily> GetFontFamilies(string location)
		{
			List<FontFamily> result = new List<FontFamily>();
			try
			{
				using (BinaryReader reader = new BinaryReader(File.OpenRead(location)))
				{
					uint version = ReadUInt32(reader);
					if (version != 0x00010000 && version != 0x4F54544F)
					{
						return result;
					}
					int tables = ReadUInt16(reader);
					reader.BaseStream.Position = 12;
					uint nameOffset = 0, os2Offset = 0;
					for (int i = 0; i < tables; i++)
					{
						string tag = Encoding.ASCII.GetString(reader.ReadBytes(4));
						ReadUInt32(reader);
						uint offset = ReadUInt32(reader);
						ReadUInt32(reader);
						if (tag == "name") nameOffset = offset;
						if (tag == "OS/2") os2Offset = offset;
					}
					if (nameOffset == 0)
					{
						return result;
					}

					int weight = 400;
					if (os2Offset != 0)
					{
						reader.BaseStream.Position = os2Offset + 4;
						weight = ReadUInt16(reader);
					}

					FontFamily family = new FontFamily();
					family.FamilyTypefaces.Add(new FamilyTypeface(new FontWeight(weight)));
					reader.BaseStream.Position = nameOffset + 2;
					int count = ReadUInt16(reader);
					long strings = nameOffset + ReadUInt16(reader);
					for (int i = 0; i < count; i++)
					{
						reader.BaseStream.Position = nameOffset + 6 + i * 12;
						int platform = ReadUInt16(reader);
						ReadUInt16(reader);
						int language = ReadUInt16(reader);
						int nameId = ReadUInt16(reader);
						int length = ReadUInt16(reader);
						int offset = ReadUInt16(reader);
						if (nameId != 1 || platform != 3)
						{
							continue;
						}
						reader.BaseStream.Position = strings + offset;
						string name = Encoding.BigEndianUnicode.GetString(reader.ReadBytes(length));
						family.FamilyNames.Add(new XmlLanguage(language.ToString("x4")), name);
					}
					if (family.FamilyNames.Count > 0)
					{
						result.Add(family);
					}
				}
			}
			catch (EndOfStreamException)
			{
			}
			return result;
		}

		private static int ReadUInt16(BinaryReader reader)
		{
			byte[] bytes = reader.ReadBytes(2);
			if (bytes.Length < 2) throw new EndOfStreamException();
			return (bytes[0] << 8) | bytes[1];
		}

		private static uint ReadUInt32(BinaryReader reader)
		{
			return ((uint)ReadUInt16(reader) << 16) | (uint)ReadUInt16(reader);
		}
	}

	/// <summary>
	/// A font family: its names by language and its typefaces.
	/// </summary>
	public class FontFamily
	{
		private readonly FamilyTypefaceCollection _familyTypefaces = new FamilyTypefaceCollection();
		private readonly LanguageSpecificStringDictionary _familyNames = new LanguageSpecificStringDictionary();

		public FamilyTypefaceCollection FamilyTypefaces
		{
			get { return _familyTypefaces; }
		}

		public LanguageSpecificStringDictionary FamilyNames
		{
			get { return _familyNames; }
		}
	}

	/// <summary>
	/// One typeface of a family.
	/// </summary>
	public class FamilyTypeface
	{
		internal FamilyTypeface(FontWeight weight)
		{
			Weight = weight;
		}

		public FontWeight Weight { get; private set; }
	}

	/// <summary>
	/// The typefaces of a family.
	/// </summary>
	public sealed class FamilyTypefaceCollection : IEnumerable<FamilyTypeface>
	{
		private readonly List<FamilyTypeface> _items = new List<FamilyTypeface>();

		internal void Add(FamilyTypeface item)
		{
			_items.Add(item);
		}

		public IEnumerator<FamilyTypeface> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		Collections.IEnumerator Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// Names of a family by language.
	/// </summary>
	public sealed class LanguageSpecificStringDictionary : IEnumerable<KeyValuePair<XmlLanguage, string>>
	{
		private readonly List<KeyValuePair<XmlLanguage, string>> _items = new List<KeyValuePair<XmlLanguage, string>>();

		internal int Count
		{
			get { return _items.Count; }
		}

		internal void Add(XmlLanguage language, string name)
		{
			_items.Add(new KeyValuePair<XmlLanguage, string>(language, name));
		}

		public IEnumerator<KeyValuePair<XmlLanguage, string>> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		Collections.IEnumerator Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
