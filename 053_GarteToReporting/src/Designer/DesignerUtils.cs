using GarteTo.Reporting.Designer.RibbonUI;
using GarteTo.Reporting.Windows.Forms.FrameworkForms;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Helpers of the hosts that open the ribbon designer.
	/// </summary>
	internal static class DesignerUtils
	{
		/// <summary>
		/// Readies what the ribbon designer needs before it opens: its dialogs are the modern
		/// ones while a ribbon designer window is open.
		/// </summary>
		public static void LoadPrerequiered()
		{
			ModernFrameworkFormFactory.RegisterFactory(typeof(RibbonDesignerForm));
		}
	}
}
