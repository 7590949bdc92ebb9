using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Framework.Drawing.Design
{
	/// <summary>
	/// A double-buffered panel that editors paint their preview on.
	/// </summary>
	[ToolboxItem(false)]
	[ExcludeDocumentation]
	public class ExamplePanel : Panel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ExamplePanel"/> class.
		/// </summary>
		public ExamplePanel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}
	}
}
