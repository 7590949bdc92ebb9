using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Designer;

namespace GarteTo.Reporting.Windows.Forms
{
	/// <summary>
	/// The designer's vertical ruler: the page with its top and bottom margins, drawn like
	/// <see cref="HRuler"/> down the left side of the design area.
	/// </summary>
	[ToolboxItem(false)]
	internal class VRuler : RulerBase
	{
		public override double ConvertInternalUnitsToCoordinates(double val)
		{
			// The scale comes from HRuler so both rulers agree; StartPage is where the page
			// begins. With StartPage 20 and 2 pixels per unit, 10 units lie at 40.
			return StartPage + val * HRuler.PixelsPerUnit(designer);
		}

		public override double ConvertCoordinatesToInternalUnits(double val)
		{
			// The inverse of ConvertInternalUnitsToCoordinates: 40 gives back 10 units.
			return (val - StartPage) / HRuler.PixelsPerUnit(designer);
		}

		private RulerMouseArgs CreateArgs(MouseEventArgs e)
		{
			// The grid step is used on both axes.
			double grid = designer.GridStep;
			return new RulerMouseArgs(e, designer.GridEnabled, new Vector(grid, grid), GarteTo.Reporting.Designer.Orientation.Vertical, RulerType.Near, this);
		}

		public override void HRuler_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button starts a ruler action; moves and releases are passed on
			// whatever the button.
			if (designer != null && designer.Document != null && e.Button == MouseButtons.Left)
				designer.RulerMouseVisualizator.MouseDown(CreateArgs(e));
		}

		public override void HRuler_MouseMove(object sender, MouseEventArgs e)
		{
			if (designer != null && designer.Document != null)
				designer.RulerMouseVisualizator.MouseMove(CreateArgs(e));
		}

		public override void HRuler_MouseUp(object sender, MouseEventArgs e)
		{
			if (designer != null && designer.Document != null)
				designer.RulerMouseVisualizator.MouseUp(CreateArgs(e));
		}

		protected override void Draw(PaintEventArgs e)
		{
			RulerPainter.Paint(e.Graphics, this, false, Width, Height);
		}
	}
}
