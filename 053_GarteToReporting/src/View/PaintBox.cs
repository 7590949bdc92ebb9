using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Reporting.View
{
	/// <summary>
	/// The drawing area of the report designer: a double-buffered control that takes the focus
	/// on a click and gets the arrow, Tab and Escape keys, which the designer uses to move and
	/// select controls.
	/// </summary>
	[ToolboxItem(false)]
	internal class PaintBox : Control
	{
		public PaintBox()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.Tab:
				case Keys.Escape:
					return true;
			}
			return base.IsInputKey(keyData);
		}
	}
}
