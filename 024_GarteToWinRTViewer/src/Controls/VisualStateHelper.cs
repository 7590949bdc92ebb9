using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// Moves a control to the first of the given visual states that its template has.
	/// </summary>
	internal static class VisualStateHelper
	{
		public static void GoToState(Control control, bool useTransitions, params string[] stateNames)
		{
			foreach (var name in stateNames)
			{
				if (VisualStateManager.GoToState(control, name, useTransitions))
					return;
			}
		}
	}
}
