// Stand-in for the widget designer's icon resource: a blank 32x32 placeholder. The class stands in
// the namespace that Program.cs names beside its own.
using System.Drawing;

namespace GarteTo.Framework.Applications
{
	/// <summary>
	/// The images of the widget designer program.
	/// </summary>
	internal static class PerfectWidgetsDesignerResource
	{
		/// <summary>
		/// Gets the icon of the designer's window.
		/// </summary>
		internal static Icon PerfectWidgets2
		{
			get { return Icon.FromHandle(new Bitmap(32, 32).GetHicon()); }
		}
	}
}
