using System.ComponentModel;
using System.Drawing;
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
		private string mark;

		/// <summary>
		/// Gets or sets a text drawn in the upper right corner over everything painted (the
		/// unlicensed designer's mark); null draws none.
		/// </summary>
		public string Mark
		{
			get { return mark; }
			set
			{
				mark = value;
				Invalidate();
			}
		}

		public PaintBox()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (string.IsNullOrEmpty(mark))
				return;
			using (Font font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
			using (Brush brush = new SolidBrush(Color.FromArgb(160, Color.Red)))
			{
				SizeF size = e.Graphics.MeasureString(mark, font);
				e.Graphics.DrawString(mark, font, brush, ClientSize.Width - size.Width - 8, 8);
			}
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
