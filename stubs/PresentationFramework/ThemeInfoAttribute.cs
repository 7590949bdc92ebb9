// Stand-in for WPF's System.Windows.ThemeInfoAttribute and ResourceDictionaryLocation (PresentationFramework),
// which Mono does not ship. The WPF viewer (010) names its theme with the attribute, and Mono reads an
// assembly's attributes when a friend assembly (the viewer's tests) reaches its internals.
namespace System.Windows
{
	/// <summary>
	/// Where an assembly's theme dictionaries are.
	/// </summary>
	public enum ResourceDictionaryLocation
	{
		None = 0,
		SourceAssembly = 1,
		ExternalAssembly = 2
	}

	/// <summary>
	/// Names where an assembly keeps its theme-specific and its generic (themes/Generic.xaml) dictionaries.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class ThemeInfoAttribute : Attribute
	{
		public ThemeInfoAttribute(ResourceDictionaryLocation themeDictionaryLocation, ResourceDictionaryLocation genericDictionaryLocation)
		{
			ThemeDictionaryLocation = themeDictionaryLocation;
			GenericDictionaryLocation = genericDictionaryLocation;
		}

		public ResourceDictionaryLocation ThemeDictionaryLocation { get; private set; }

		public ResourceDictionaryLocation GenericDictionaryLocation { get; private set; }
	}
}
