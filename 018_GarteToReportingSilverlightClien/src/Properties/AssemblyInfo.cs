using System.Windows;

// The controls' default styles are in themes/Generic.xaml. Silverlight reads that dictionary by itself; WPF, which
// builds this assembly here, looks for it where ThemeInfo says.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
