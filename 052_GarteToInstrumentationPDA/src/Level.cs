/*
 * Draws a meter as a row of separate rectangular segments along the control's main axis. The
 * static layer paints every one of the Divisions segments in the inactive colors. The dynamic
 * layer then paints the first segments over them in the active colors, lighting as many as the
 * current value's share of the scale. Both layers go through DrawLevel with the same geometry, so
 * lit and unlit segments line up exactly. Each segment takes its color from the ColorSection whose
 * range covers that segment's upper edge, as a percent of the scale.
 */
using System.Drawing;
using System.ComponentModel;
using GarteTo.InstrumentationPDA.Mathematics;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// Vertical control representing a column of lit squares like ardometer
	/// </summary>
	[ToolboxBitmap(typeof(Level))]
	public class Level : LinearControl
	{		
		#region Level appearance properties
		private int divisions = 10;
		private int space = 1;

		[Category("Appearance")]
		[Description("Number of divisions")]
		[DefaultValue(10)]
		public int Divisions
		{
			get
			{
				return divisions;
			}
			set
			{
				if (divisions != value)
				{
					divisions = value;
					InvalidateStatic();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(1), Description("Space between divisions")]
		public int Space
		{
			get
			{
				return space;
			}
			set
			{
				if (space != value)
				{
					// A negative spacing is ignored and the old value stays; zero makes
					// neighbouring segments touch.
					if(value >= 0)
					{
						space = value;
						InvalidateStatic();
					}
				}
			}
		}

		/// <summary>
		/// GetColor scans these sections in order and takes the first whose MaximumPercent reaches
		/// the segment's percent, so they must be listed by ascending MaximumPercent.
		/// </summary>
		private ColorSection[] activeColorSection = new ColorSection[3]
				 {
					 new ColorSection(Color.Lime, 50),
					 new ColorSection(Color.Yellow, 80),
					 new ColorSection(Color.Red, 100)
				 };

		private ColorSection[] inactiveColorSection = new ColorSection[3]
				 {
					 new ColorSection(Color.DarkGreen, 50),
					 new ColorSection(Color.Olive, 80),
					 new ColorSection(Color.Firebrick, 100)
				 };

		[Category("Appearance")]
		[Description("Colors of the bar in active state.")]
		public ColorSection[] ActiveColorSection
		{
			get
			{
				return activeColorSection;
			}
			set
			{
				// A null or empty list is replaced by a single black section reaching 100 percent.
				if (value == null || value.Length == 0)
					value = new ColorSection[] {new ColorSection(Color.Black, 100)};
				activeColorSection = value;
				InvalidateStatic();
			}
		}

		[Category("Appearance")]
		[Description("Colors of the bar in inactive state")]
		public ColorSection[] InactiveColorSection
		{
			get
			{
				return inactiveColorSection;
			}
			set
			{
				if (value == null || value.Length == 0)
					value = new ColorSection[] {new ColorSection(Color.Black, 100)};
				inactiveColorSection = value;
				InvalidateStatic();
			}
		}
		#endregion


		#region Level appearance methods
		private void DrawLevel(Graphics g, ColorSection[] color, int count)
		{
			// rev flips the sign of every length along the axis, so with a reversed scale the
			// segments are laid out backwards from the far end.
			int rev = ReverseScale ? -1 : 1;

			Vector workratangleP1 = new Vector(WorkRectangle.X, WorkRectangle.Y);
			Vector workratangleP2 = new Vector(WorkRectangle.Width, WorkRectangle.Height);

			// Segment length is the usable length shared out per division, minus the gap, then
			// truncated by the int cast; e.g. length 200, Indent 16, Space 1, Divisions 10 gives
			// (200 - 32 + 1) / 10 - 1 = 15.
			Vector partSize = new Vector(Direction, (int)(rev*((workratangleP2[Direction] - 2*Indent + Space)/
				Divisions - Space)), BarWidth);

			// countMax is the number of pixels the truncation left unused; in the example 169 -
			// (15 + 1) * 10 = 9.
			int countMax = (int)(workratangleP2[Direction] - 2*Indent + Space - 
				(rev*partSize[Direction] + Space)*Divisions);

			// Starts one pixel before the indent, or at the far end when reversed, and centres the
			// bar of BarWidth across CenterLine.
			Vector startPoint = new Vector(this.Direction, workratangleP1[Direction] + Indent * rev + (ReverseScale ? workratangleP2[Direction] : 0) - rev, 
				CenterLine - (decimal)BarWidth/2);

			for(int i = 0; i < count; i++)
			{
				Vector partPoint = new Vector(Direction, startPoint[Direction] + i*(partSize[Direction] + 
					rev*Space), startPoint.GetSecondaryValue(Direction));
				VectorRectangle part;
				// Segments up to index countMax are one pixel longer and each shifted one pixel
				// further, which soaks up the leftover pixels; later segments keep the fixed shift
				// countMax + 2 that the last widened segment ends at.
				if (i > countMax)
					part = new VectorRectangle(new Vector(Direction, 
						partPoint[Direction] + rev * (countMax + 2), partPoint.GetSecondaryValue(Direction)),
						new Vector(Direction, partSize[Direction], partSize.GetSecondaryValue(Direction)));

				else
					part = new VectorRectangle(new Vector(Direction, partPoint[Direction] + 
						rev*(i + 1), partPoint.GetSecondaryValue(Direction)), 
						new Vector(Direction, partSize[Direction] + rev, partSize.GetSecondaryValue(Direction)));

				// The percent is taken at the segment's upper edge; with 10 divisions, segment 4
				// gives 50 (Lime by default) and segment 5 gives 60 (Yellow).
				g.FillRectangle(new SolidBrush(GetColor((decimal)(i + 1)/Divisions*100,color)), part.PositiveRectangle().Round());
			}
		}

		protected override void DrawDynamic(System.Drawing.Graphics g)
		{
			// The value's fraction of the scale times Divisions, rounded, is the number of lit
			// segments; a fraction of 0.5 with 10 divisions lights 5.
			DrawLevel(g, ActiveColorSection, Round(ValueToPercent(Value)*Divisions));
			base.DrawDynamic(g);
		}

		protected override void DrawStatic(Graphics g)
		{
			// The scale goes down first and the unlit segments are painted over it.
			base.DrawStatic(g);
			DrawLevel(g, InactiveColorSection, Divisions);
		}
		#endregion
		#region Level parameters methodes
		private Color GetColor(decimal curentValue, ColorSection[] color)
		{
			// Past every section's MaximumPercent, black is returned.
			foreach (ColorSection type in color)
				if (type.MaximumPercent >= curentValue)
					return type.Color;
			return Color.Black;
		}
		#endregion

		protected override Size DefaultSize
		{
			get { return new Size(200, 100); }
		}
	}
}
