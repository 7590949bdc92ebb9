/*
 * Names the target platforms a XAML export can be produced for.
 */
namespace GarteTo.Reporting.Xaml.Export
{
	public enum ExportType
	{
		Silverlight,
		Wpf,
		WinRT,
		Slxap
	}
}
