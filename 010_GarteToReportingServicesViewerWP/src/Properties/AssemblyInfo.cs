[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GarteTo.ReportingServices.Viewer.WPF.Tests")]
// The controls' default styles are in themes/Generic.xaml of this assembly.
[assembly: System.Windows.ThemeInfo(System.Windows.ResourceDictionaryLocation.None, System.Windows.ResourceDictionaryLocation.SourceAssembly)]
