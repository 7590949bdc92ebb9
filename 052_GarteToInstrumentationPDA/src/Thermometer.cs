/*
 * Draws a thermometer: a tube along the scale axis in TankColor with a round bulb of liquid at the
 * start and a small round cap at the far end. The static layer paints the tube, bulb and cap and
 * then the inherited scale over them. The dynamic layer fills the tube with LiquidColor from
 * StartPoint up to the current value's point and then adds the inherited value text. Reversing the
 * scale mirrors the bulb to the other end along with StartPoint.
 */
using System.Drawing;
using System.ComponentModel;
using GarteTo.InstrumentationPDA.Mathematics;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// Horizontal thermometer
	/// </summary>
	[ToolboxBitmap(typeof(Thermometer))]
	public class Thermometer : LinearControl
	{
		#region Thermometer appearance properties
		private Color tankColor = Color.Gray;
		private Color liquidColor = Color.Red;

		/// <summary>
		/// Color of the tank
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(typeof(Color), "Gray"), Description("Color of the tank")]
		public Color TankColor
		{
			get
			{
				return tankColor;
			}
			set
			{
				if (tankColor != value)
				{
					tankColor = value;
					InvalidateStatic();
				}
			}
		}

		/// <summary>
		/// Color of the liquid
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(typeof(Color), "Red"), Description("Color of liquid")]
		public Color LiquidColor
		{
			get
			{
				return liquidColor;
			}
			set
			{
				if (liquidColor != value)
				{
					liquidColor = value;
					InvalidateStatic();
				}
			}
		}
		#endregion

		#region Thermometer appearance methodes
		protected override void DrawDynamic(Graphics g)
		{
			// The liquid is painted before the value text so the text stays readable on top.
			DrawActiveBar(g);
			base.DrawDynamic(g);
		}

		private void DrawActiveBar(Graphics g)
		{
			Vector p1 = new Vector(Direction, StartPoint[Direction],CenterLine - BarWidth / 2);
			// The liquid's length is the distance from StartPoint to the value's point; with a
			// reversed scale this is negative and the bar runs the other way.
			Vector p2 = new Vector(Direction, ToPoint(Value)[Direction] - StartPoint[Direction], BarWidth);
			VectorRectangle re = new VectorRectangle(p1, p2);
			g.FillRectangle(new SolidBrush(LiquidColor), re.PositiveRectangle().Round());
		}

		private void DrawInactiveBar(Graphics g)
		{
			Vector p1 = new Vector(Direction, StartPoint[Direction],CenterLine - BarWidth / 2);
			Vector p2 = new Vector(Direction, EndPoint[Direction] - StartPoint[Direction], BarWidth);
			VectorRectangle re = new VectorRectangle(p1, p2);
			g.FillRectangle(new SolidBrush(TankColor), re.PositiveRectangle().Round());
			decimal revPoint;
			if (ReverseScale)
				revPoint = -(decimal)(System.Math.Sqrt(3)/2);
			else
				revPoint = (decimal)(System.Math.Sqrt(3)/2);

			// The bulb has radius BarWidth and its centre lies 0.866 * BarWidth behind StartPoint;
			// at that distance the circle's half chord is 0.5 * BarWidth, so the tube's edges meet
			// the bulb exactly at StartPoint.
			Vector p3 = new Vector(Direction, StartPoint[Direction] - BarWidth *
				(1 + revPoint), StartPoint.GetSecondaryValue(Direction) - BarWidth);
			// A disc of diameter BarWidth - 1 centred on EndPoint rounds off the tube's far end.
			Vector p4 = new Vector(Direction, EndPoint[Direction] - BarWidth / 2, CenterLine - BarWidth / 2);

			g.FillEllipse(new SolidBrush(LiquidColor), new VectorRectangle(p3, 
				(Vector)new Size(Round(2 * BarWidth), Round(2 * BarWidth))).PositiveRectangle().Round());
			g.FillEllipse(new SolidBrush(TankColor), new VectorRectangle(p4, 
				(Vector)new Size(BarWidth - 1, BarWidth - 1)).PositiveRectangle().Round());
		}

		protected override void DrawStatic(Graphics g)
		{
			// The tube is drawn first so the inherited scale ticks and labels appear over it.
			DrawInactiveBar(g);
			base.DrawStatic(g);
		}
		#endregion
		protected override Size DefaultSize
		{
			get { return new Size(224, 112); }
		}
	}
}
