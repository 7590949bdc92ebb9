/*
 * Meter is a concrete dial. It fills and outlines a circle of CircleRadius around CenterPoint,
 * then lets CircularControl draw the scale on top, and it inherits its pointer drawing from
 * DrawDynamic unchanged. Changing the circle's color or radius calls InvalidateStatic because the
 * circle belongs to the static layer.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.InstrumentationPDA.Mathematics;

namespace GarteTo.InstrumentationPDA
{
    /// <summary>
	/// Стрелочный прибор 
	/// </summary>
	[ToolboxBitmap(typeof(GarteTo.InstrumentationPDA.Meter))]
	public class Meter : CircularControl
	{
		/// <summary>
		/// The circle is filled first and then outlined, so the border stays visible over the fill.
		/// </summary>
		protected override void DrawStatic(Graphics g)
		{
			// Draw the frame surfaces
			g.FillEllipse(new SolidBrush(CircleColor),
				new VectorRectangle(CenterPoint.X - circleRadius,
					CenterPoint.Y - circleRadius,
					2*circleRadius,
					2*circleRadius).Truncate());

			// Sketch the outline of the frame
			g.DrawEllipse(new Pen(BorderCircleColor),
				new VectorRectangle(CenterPoint.X - circleRadius,
					CenterPoint.Y - circleRadius,
					2*circleRadius,
					2*circleRadius).Truncate());

			// Called last so that ticks and labels are painted over the circle.
			base.DrawStatic(g);
		}

		#region public Color BorderCircleColor { get; set; }

		private Color borderCircleСolor = Color.Black;

		/// <summary>
		/// Border color
		/// </summary>
		[DefaultValue(typeof(Color), "Black"),
		DescriptionAttribute("Border color"),
		CategoryAttribute("Appearance")]
		public Color BorderCircleColor
		{
			get
			{
				return borderCircleСolor;
			}
			set
			{
				if(borderCircleСolor != value)
				{
					borderCircleСolor = value;
					InvalidateStatic();
				}
			}
		}
		#endregion

		#region public Color CircleColor { get; set; }

		private Color circleСolor = Color.LightSkyBlue;

		/// <summary>
		/// Circle color
		/// </summary>
		[DefaultValue(typeof(Color), "LightSkyBlue"),
		DescriptionAttribute("Circle color"),
		CategoryAttribute("Appearance")]
		public Color CircleColor
		{
			get
			{
				return circleСolor;
			}
			set
			{
				if(circleСolor != value)
				{
					circleСolor = value;
					InvalidateStatic();
				}
			}
		}
		#endregion

		#region public int CircleRadius { get; set; }

		private int circleRadius = 90;

		/// <summary>
		/// Circle radius
		/// </summary>
		[DefaultValue(90),
		DescriptionAttribute("Circle radius"),
		CategoryAttribute("Appearance")]
		public int CircleRadius
		{
			get
			{
				return circleRadius;
			}
			set
			{
				if(circleRadius != value)
				{
					circleRadius = value;
					InvalidateStatic();
				}
			}
		}
		#endregion

		/// <summary>
		/// With the default 90-pixel circle and no Center offset, a 200×200 control leaves a
		/// 10-pixel margin around the dial.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				return new Size(200, 200);
			}
		}
	}
}
