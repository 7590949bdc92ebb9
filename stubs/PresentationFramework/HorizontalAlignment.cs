// Stand-in for WPF's System.Windows.HorizontalAlignment (PresentationFramework), which Mono does not ship.
// The XAML export writes the names of its values into the markup.
namespace System.Windows
{
	/// <summary>
	/// How an element is placed across its parent's width.
	/// </summary>
	public enum HorizontalAlignment
	{
		Left = 0,
		Center = 1,
		Right = 2,
		Stretch = 3
	}
}
