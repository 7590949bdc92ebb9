using Windows.UI.Xaml.Controls;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// The product logo; all it shows comes from its template.
	/// </summary>
	public class LogoControl : Control
	{
		public LogoControl()
		{
			DefaultStyleKey = typeof(LogoControl);
		}
	}
}
