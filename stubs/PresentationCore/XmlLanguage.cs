// Stand-in for WPF's System.Windows.Markup.XmlLanguage (PresentationCore), which Mono does not ship.
// Names the language of a font family name.
namespace System.Windows.Markup
{
	/// <summary>
	/// A language tag.
	/// </summary>
	public sealed class XmlLanguage
	{
		internal XmlLanguage(string ietfLanguageTag)
		{
			IetfLanguageTag = ietfLanguageTag;
		}

		/// <summary>
		/// The tag, e.g. en-us.
		/// </summary>
		public string IetfLanguageTag { get; private set; }
	}
}
