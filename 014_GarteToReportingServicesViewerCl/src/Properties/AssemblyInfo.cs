using System.Windows;

// The controls' default styles are in this assembly's themes/Generic.xaml; there are no theme-specific dictionaries.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
