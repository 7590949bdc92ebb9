using ComponentFactory.Krypton.Docking;
using ComponentFactory.Krypton.Navigator;

namespace GarteTo.Reporting.Designer.RibbonUI
{
	/// <summary>
	/// Helpers for the designer's docked windows.
	/// </summary>
	internal class KryptonUtilities
	{
		/// <summary>
		/// The name under which the designer's windows manage their floating windows.
		/// </summary>
		internal const string FloatingName = "Floating";

		/// <summary>
		/// Shows a window of the docking manager and brings it to the front; a page the manager
		/// does not hold yet opens in a floating window.
		/// </summary>
		public void ShowDockWindow(KryptonDockingManager manager, KryptonPage page)
		{
			if (!manager.ContainsPage(page))
				manager.AddFloatingWindow(FloatingName, new KryptonPage[] { page });
			manager.ShowPage(page);
		}
	}
}
