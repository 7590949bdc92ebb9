// Stand-in for WPF's System.Windows.VerticalAlignment (PresentationFramework), which Mono does not ship.
// The XAML export writes the names of its values into the markup.
namespace System.Windows
{
	/// <summary>
	/// How an element is placed along its parent's height.
	/// </summary>
	public enum VerticalAlignment
	{
		Top = 0,
		Center = 1,
		Bottom = 2,
		Stretch = 3
	}
}
