using Windows.UI.Xaml.Controls;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// Shows the report's pages; the viewer gives it the style of the chosen view (grid, flip,
	/// semantic zoom, list and the static views), and the view model is its data context.
	/// </summary>
	public class ViewerItemsControl : Control
	{
		public ViewerItemsControl()
		{
			DefaultStyleKey = typeof(ViewerItemsControl);
		}
	}
}
