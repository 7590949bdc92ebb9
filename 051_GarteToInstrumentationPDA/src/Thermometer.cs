/*
 * Draws a thermometer on top of the linear scale: a grey tank along the scale axis, a round bulb
 * in LiquidColor near the start and a small round cap at the end. DrawStatic paints the tank
 * before calling the base, so the base's ticks and labels land on top of it. DrawDynamic fills the
 * liquid from StartPoint to the current Value before calling the base, so the value text stays
 * visible above the liquid.
 */
using System;
using System.Drawing;
using GarteTo.InstrumentationPDA.Mathematics;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// Термометр с различными элементами оформления
	/// </summary>
	public class Thermometer : LinearControl
	{
		#region Свойства и поля

		#region Оформление

		private Color tankColor = Color.Gray;
		public Color TankColor
		{
			get { return tankColor; }
			set
			{
				if (tankColor != value)
				{
					tankColor = value;
					InvalidateStatic();
				}
			}
		}

		private Color liquidColor = Color.Red;
		public Color LiquidColor
		{
			get { return liquidColor; }
			set
			{
				if (liquidColor != value)
				{
					liquidColor = value;
					InvalidateStatic();
				}
			}
		}
		#endregion // Оформление

		protected override Size DefaultControlSize
		{
			get { return new Size(224, 112); }
		}

		#endregion

		#region Методы

		/// <summary>
		/// Отображение изменчивого объекта органа управления
		/// </summary>
		protected override void DrawDynamic(Graphics g)
		{
			DrawActiveBar(g);
			base.DrawDynamic(g);
		}

		/// <summary>
		/// Отображение стоградусной жидкости в баке
		/// </summary>
		private void DrawActiveBar(Graphics g)
		{
			Vector v0 = new Vector(Direction, StartPoint[Direction], CenterLine - (BarWidth / 2));
			// This second vector is a size, not a point: its length along the axis can be negative
			// when ReverseScale puts the value point before StartPoint, which is why
			// PositiveRectangle is taken before filling.
			Vector v1 = new Vector(Direction, ToPoint(Value)[Direction] - StartPoint[Direction], BarWidth);
			VectorRectangle vr = new VectorRectangle(v0, v1);
			g.FillRectangle(new SolidBrush(LiquidColor), vr.PositiveRectangle().Round());
		}

		/// <summary>
		/// Отображение затычки на акивной линии жидкости
		/// </summary>
		private void DrawInactiveBar(Graphics g)
		{
			Vector v0 = new Vector(Direction, StartPoint[Direction], CenterLine - BarWidth/2);
			Vector v1 = new Vector(Direction, EndPoint[Direction] - StartPoint[Direction], BarWidth);

			VectorRectangle vr = new VectorRectangle(v0, v1);

			g.FillRectangle(new SolidBrush(TankColor), vr.PositiveRectangle().Round());
			decimal dir;
			// dir is ±√3/2 ≈ 0.866. With BarWidth 8, the bulb's left edge moves 8 × 1.866 ≈ 14.9
			// before StartPoint, or only about 1.1 when the scale is reversed.
			if (ReverseScale)
			{
				dir = -(decimal)(Math.Sqrt(3) / 2);
			}
			else
			{
				dir = (decimal)(Math.Sqrt(3) / 2);
			}

			Vector v2 = new Vector(Direction, StartPoint[Direction] - BarWidth*(1M + dir), StartPoint.GetSecondaryValue(Direction) - BarWidth);
			// v3 is the corner of the end cap, moved back by BarWidth/2 from EndPoint so the cap
			// of size BarWidth−1 sits around the tank's end.
			Vector v3 = new Vector(Direction, EndPoint[Direction] - BarWidth/2, CenterLine - BarWidth/2);

			g.FillEllipse(new SolidBrush(LiquidColor), new VectorRectangle(v2, new Vector(Round(2 * BarWidth), Round(2 * BarWidth))).PositiveRectangle().Round());
			g.FillEllipse(new SolidBrush(TankColor), new VectorRectangle(v3, new Vector(BarWidth - 1, BarWidth - 1)).PositiveRectangle().Round());
		}

		protected override void DrawStatic(Graphics g)
		{
			DrawInactiveBar(g);
			base.DrawStatic(g);
		}
		#endregion
	}
}
