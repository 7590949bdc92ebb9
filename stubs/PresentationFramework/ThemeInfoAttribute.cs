// Stand-in for WPF's System.Windows.ThemeInfoAttribute and ResourceDictionaryLocation
// (PresentationFramework), which Mono does not ship. The WPF viewers (010, 026) carry the
// attribute; Mono reads every attribute of an assembly whose internals a test uses.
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
	/// Tells WPF where the assembly's themed and generic dictionaries (themes/*.xaml) are.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class ThemeInfoAttribute : Attribute
	{
		private ResourceDictionaryLocation _themeDictionaryLocation;
		private ResourceDictionaryLocation _genericDictionaryLocation;

		public ThemeInfoAttribute(ResourceDictionaryLocation themeDictionaryLocation, ResourceDictionaryLocation genericDictionaryLocation)
		{
			_themeDictionaryLocation = themeDictionaryLocation;
			_genericDictionaryLocation = genericDictionaryLocation;
		}

		public ResourceDictionaryLocation ThemeDictionaryLocation
		{
			get { return _themeDictionaryLocation; }
		}

		public ResourceDictionaryLocation GenericDictionaryLocation
		{
			get { return _genericDictionaryLocation; }
		}
	}
}
