using System.Runtime.CompilerServices;
using System.Windows;

[assembly: InternalsVisibleTo("GarteTo.Reporting.WPF.Tests")]
// The controls' default styles are in this assembly's themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
