using System;
using System.Drawing;
using System.Resources;
using System.Drawing.Drawing2D;
using GarteTo.InstrumentationPDA.Mathematics;
using Direction = GarteTo.InstrumentationPDA.Mathematics.Direction;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// Базовый абстрактный класс для линейных органов управления.
	/// </summary>
	public abstract class LinearControl : ValuePresenter
	{
		#region Свойства

		#region Visual

		/// <summary>
		/// Filled behind the current-value text; Transparent skips the fill rectangle entirely.
		/// </summary>
		private Color valueBackgroundColor = Color.Transparent;
		public Color ValueBackgroundColor
		{
			get { return valueBackgroundColor; }
			set
			{
				if (valueBackgroundColor != value)
				{
					valueBackgroundColor = value;
					InvalidateStatic();
				}
			}
		}
		/// <summary>
		/// BottomRight, TopLeft, None or Internal for the reading text; CenterLine reads this to
		/// decide whether the bar hugs one edge.
		/// </summary>
		private SliderElementsPosition valuePosition = SliderElementsPosition.BottomRight;
		public SliderElementsPosition ValuePosition
		{
			get { return valuePosition; }
			set
			{
				if (valuePosition != value)
				{
					valuePosition = value;
					InvalidateStatic();
				}
			}
		}

		private int barWidth = 8;
		public int BarWidth
		{
			get { return barWidth; }
			set
			{
				if (barWidth != value)
				{
					barWidth = value;
					InvalidateStatic();
				}
			}
		}

		/// <summary>
		/// Получает линию центров деления шкалы
		/// </summary>
		protected int CenterLine
		{
			get
			{
				Vector start = new Vector(WorkRectangle.X, WorkRectangle.Y);
				Vector size = new Vector(WorkRectangle.Width, WorkRectangle.Height);
				// Default: the bar sits midway across the work area, e.g. height 100 at Y=6 gives
				// 56.
				decimal centerLine = size.GetSecondaryValue(Direction) / 2 + start.GetSecondaryValue(Direction);
				bool labelswith2ValuepositionEqual = (LabelsPosition == SliderElementsPosition.BottomRight) &&
				                                     ((ValuePosition == SliderElementsPosition.BottomRight) ||
				                                      (ValuePosition == SliderElementsPosition.None) ||
				                                      (ValuePosition == SliderElementsPosition.Internal));

				bool labelswith2Valuepos = (LabelsPosition == SliderElementsPosition.TopLeft) &&
				                           ((ValuePosition == SliderElementsPosition.TopLeft) ||
				                            (ValuePosition == SliderElementsPosition.None) ||
				                            (ValuePosition == SliderElementsPosition.Internal));
				// Labels and reading share the bottom/right side, so the bar is pushed to the
				// top/left: 4px margin plus half the bar, plus the top tick length and another 4px
				// when top ticks are drawn. With BarWidth 8, ticks 8 at Both and start 0 this
				// gives 4+4+8+4 = 20.
				if (labelswith2ValuepositionEqual)
				{
					centerLine = 4 + barWidth/2 + start.GetSecondaryValue(Direction);
					if ((TicksPosition == SliderElementsPosition.TopLeft) ||
						(TicksPosition == SliderElementsPosition.Both))
						centerLine += TicksLenght + 4;
				}
				else
					if (labelswith2Valuepos)
					{
						centerLine = size.GetSecondaryValue(Direction) - barWidth/2 - 4 + start.GetSecondaryValue(Direction);
						if ((TicksPosition == SliderElementsPosition.BottomRight) ||
							(TicksPosition == SliderElementsPosition.Both))
							centerLine -= TicksLenght + 4;
					}

				return Round(centerLine);
			}
		}

		/// <summary>
		/// Начало шкалы
		/// </summary>
		protected Vector StartPoint
		{
			get
			{
				Vector start = new Vector(WorkRectangle.X, WorkRectangle.Y);
				if (ReverseScale)
				{
					// Reversed scale swaps the ends so that percent 0 maps to the far side;
					// ToPoint and ToValue need no other change.
					return new Vector(Direction, new Vector(Size)[Direction] - indent - start[Direction], CenterLine);
				}
				return new Vector(Direction, indent + start[Direction], CenterLine);
			}
		}

		/// <summary>
		/// Конец шкалы
		/// </summary>
		protected Vector EndPoint
		{
			get
			{
				Vector start = new Vector(WorkRectangle.X, WorkRectangle.Y);
				if (ReverseScale)
				{
					return new Vector(Direction, indent + start[Direction], CenterLine);
				}
				return new Vector(Direction, new Vector(Size)[Direction] - indent - start[Direction], CenterLine);
			}
		}

		private int scaleWidth = 20;
		public int ScaleWidth
		{
			get { return scaleWidth; }
			set
			{
				if (scaleWidth != value)
				{
					scaleWidth = value;
					InvalidateStatic();
				}
			}
		}

		private int indent = 16;
		public int Indent
		{
			get { return indent; }
			set
			{
				if (value != indent)
				{
					indent = value;
					InvalidateStatic();
				}
			}
		}

		private string[] labels = new string[] {};
		public string[] Labels
		{
			get { return labels; }
			set
			{
				if (value == null)
					value = new string[] {};
				labels = value;
				InvalidateStatic();
			}
		}

		private SliderElementsPosition ticksPosition = SliderElementsPosition.Both;
		public SliderElementsPosition TicksPosition
		{
			get { return ticksPosition; }
			set
			{
				// Ticks have no inside placement, so Internal is stored as Both; a getter never
				// returns Internal.
				if (value == SliderElementsPosition.Internal) value = SliderElementsPosition.Both;
				if (ticksPosition != value)
				{
					ticksPosition = value;
					InvalidateStatic();
				}
			}
		}

		private SliderElementsPosition labelsPosition = SliderElementsPosition.TopLeft;
		public SliderElementsPosition LabelsPosition
		{
			get { return labelsPosition; }
			set
			{
				// Same mapping as TicksPosition, so label drawing never sees Internal.
				if (value == SliderElementsPosition.Internal) value = SliderElementsPosition.Both;
				if (labelsPosition != value)
				{
					labelsPosition = value;
					InvalidateStatic();
				}
			}
		}

		private int scaleDivisions = 10;
		public int ScaleDivisions
		{
			get { return scaleDivisions; }
			set
			{
				// Zero or negative is ignored; DrawScale divides by this value for every major
				// tick.
				if (scaleDivisions != value && value > 0)
				{
					scaleDivisions = value;
					InvalidateStatic();
				}
			}
		}

		private int scaleSubDivisions = 5;
		public int ScaleSubDivisions
		{
			get { return scaleSubDivisions; }
			set
			{
				// Unlike ScaleDivisions, any value is stored; values of 1 or less draw no minor
				// ticks because the inner loop starts at 1.
				if (value != scaleSubDivisions)
				{
					scaleSubDivisions = value;
					InvalidateStatic();
				}
			}
		}

		private int ticksLenght = 8;
		public int TicksLenght
		{
			get { return ticksLenght; }
			set
			{
				if (value != ticksLenght)
				{
					ticksLenght = value;
					InvalidateStatic();
				}
			}
		}

		private int scaleLabelDivisions = 4;
		public int ScaleLabelDivisions
		{
			get { return scaleLabelDivisions; }
			set
			{
				if (value != scaleLabelDivisions && value > 0)
				{
					scaleLabelDivisions = value;
					InvalidateStatic();
				}
			}
		}

		private Orientation orientation = Orientation.Horizontal;
		public Orientation Orientation
		{
			get { return orientation; }
			set
			{
				if (value != orientation)
				{
					orientation = value;
					InvalidateStatic();
				}
			}
		}

		protected Direction Direction
		{
			get
			{
				if (Orientation == Orientation.Horizontal)
					return Direction.X;
				return Direction.Y;
			}
		}

		/// <summary>
		/// Each section's MaximumPercent is an upper bound on 0..100; GetColor takes the first
		/// section whose bound is at or above the percent, so entries must be in ascending order.
		/// </summary>
		private ColorSection[] sectionColors = new ColorSection[]
			{
				new ColorSection(Color.Black, 60),
				new ColorSection(Color.SaddleBrown, 80),
				new ColorSection(Color.Red, 100)
			};
		public ColorSection[] SectionsColors
		{
			get { return sectionColors; }
			set
			{
				// Null or empty is replaced by a single black section covering the whole range, so
				// GetColor always has at least one entry.
				if ((value == null) || (value.Length == 0))
					value = new ColorSection[] {new ColorSection(Color.Black, 100)};
				sectionColors = value;
				InvalidateStatic();
			}
		}

		#endregion

		private bool reverseScale = false;
		public bool ReverseScale
		{
			get { return reverseScale; }
			set
			{
				if (value != reverseScale)
				{
					reverseScale = value;
					InvalidateStatic();
				}
			}
		}

		#endregion

		#region Метод

		protected override void DrawStatic(Graphics g)
		{
			DrawScale(g);
		}

		/// <summary>
		/// Отрисовка выделенной линей с штрихами на концах. Для внутреннего пользования методами 
		/// рисования шкал
		/// </summary>
		private void DrawLine(Graphics g, Color c, Vector v1, Vector v2, Vector v3, Vector v4)
		{
			// v1–v2 is the tick above the bar and v4–v3 the one below; which halves appear depends
			// only on TicksPosition.
			if ((ticksPosition == SliderElementsPosition.TopLeft) || (ticksPosition == SliderElementsPosition.Both))
				g.DrawLine(new Pen(c), (int)Math.Round(v1.X, 0), (int)Math.Round(v1.Y, 0), (int)Math.Round(v2.X, 0), (int)System.Math.Round(v2.Y, 0));
			if ((ticksPosition == SliderElementsPosition.BottomRight) || (ticksPosition == SliderElementsPosition.Both))
				g.DrawLine(new Pen(c), (int)Math.Round(v4.X,0), (int)Math.Round(v4.Y,0), (int)Math.Round(v3.X,0), (int)Math.Round(v3.Y, 0));
		}

		/// <summary>
		/// Отрисовка "произвольного" текста рядом с отметкой на шкале. Геометрия вычисляется на основе положения отметки,
		/// измеряемой в процентах от полного диапазона. Для внутреннего пользования методами 
		/// рисования шкал
		/// </summary>
		private void DrawText(Graphics g, decimal k, string text, SliderElementsPosition position, Color color)
		{
			// The text colour comes from the section colour at that percent; the color argument is
			// only the fill behind the text.
			Color backgroundColor = GetColor(k * 100);
			Vector textSize = new Vector(g.MeasureString(text, Font).ToSize());
			Vector point = FromPoint(k);
			// v1 is above the bar, clear of top ticks and half the scale width with a 2px gap; v2
			// is below by the same rule. Both are centred on the mark along the scale.
			Vector v1 = new Vector(Direction, point.X - textSize[Direction] / 2,
			                       point.Y - (TicksPosition == SliderElementsPosition.Both || TicksPosition == SliderElementsPosition.TopLeft ? TicksLenght : 0) -
			                       (ScaleWidth / 2) - 2 - textSize.GetSecondaryValue(Direction));
			Vector v2 = new Vector(Direction, point.X - textSize[Direction] / 2,
			                       point.Y + (TicksPosition == SliderElementsPosition.Both || TicksPosition == SliderElementsPosition.BottomRight ? TicksLenght : 0) +
			                       (ScaleWidth / 2) + 2);
			if ((position == SliderElementsPosition.TopLeft) || (position == SliderElementsPosition.Both))
			{
				if (color != Color.Transparent)
					g.FillRectangle(new SolidBrush(color), Round(v1.X), Round(v1.Y), Round(textSize.Width), Round(textSize.Height));
				g.DrawString(text, Font, new SolidBrush(backgroundColor), Round(v1.X), Round(v1.Y));
			}
			if ((position == SliderElementsPosition.BottomRight) || (position == SliderElementsPosition.Both))
			{
				if (color != Color.Transparent)
					g.FillRectangle(new SolidBrush(color), Round(v2.X), Round(v2.Y), Round(textSize.Width), Round(textSize.Height));
				g.DrawString(text, Font, new SolidBrush(backgroundColor), Round(v2.X), Round(v2.Y));
			}
			if (position == SliderElementsPosition.Internal)
			{
				// Internal centres the text on the mark itself, in both axes.
				v1 = new Vector(point[Direction] - textSize.Width/2,
				                point.GetSecondaryValue(Direction) - textSize.Height/2);
				if (color != Color.Transparent)
					g.FillRectangle(new SolidBrush(color), Round(v1.X), Round(v1.Y), Round(textSize.Width), Round(textSize.Height));
				g.DrawString(text, Font, new SolidBrush(backgroundColor), Round(v1.X), Round(v1.Y));
			}
		}

		/// <summary>
		/// Отрисовка линейки точек деления шкалы и соответствующего текста
		/// </summary>
		protected virtual void DrawScale(Graphics g)
		{
			// Нарисуем штрихи и деления.
			// Происходит это так. Для каждого из делений наибольшей единицы измерения
			// нарисуем соответствующую ему отметку.
			// Затем, если между текущим делением и предыдущим или следующим еще расположены деления,
			// их отметки отрисовываются в соответствии со своим положением
			if (TicksPosition != SliderElementsPosition.None)
			{
				for (int i = 0; i <= ScaleDivisions; i++)
				{
					// точка на этой отметке
					Vector point = FromPoint((decimal)i / ScaleDivisions);
					// верхний конец отметки
					Vector p1 = new Vector(Direction, point.X, point.Y - TicksLenght - (ScaleWidth / 2));
					// нижний конец верхней треты отметки
					Vector p2 = new Vector(Direction, point.X, point.Y - ScaleWidth / 2);
					// верхний конец нижней третей отметки
					Vector p3 = new Vector(Direction, point.X, point.Y + ScaleWidth / 2);
					// нижний конец отметки
					Vector p4 = new Vector(Direction, point.X, point.Y + TicksLenght + (ScaleWidth / 2));
					// i*100/ScaleDivisions is integer division, so the percent is truncated, e.g.
					// i=1 of 3 gives 33.
					DrawLine(g, GetColor(i * 100 / ScaleDivisions), p1, p2, p3, p4);
					// The last major tick has no interval after it, so no minor ticks follow it.
					if (i != ScaleDivisions)
					{
						for (int j = 1; j < ScaleSubDivisions; j++)
						{
							// процент положения отметки на шкале
							decimal temp = ((decimal)i / ScaleDivisions + (decimal)j / ScaleSubDivisions / ScaleDivisions);
							// точка на этой отметке
							point = FromPoint(temp);
							// верхний конец отметки, имеющей размер 1/2 от размера отметки наибольшей величины
							p1 = new Vector(Direction, point.X, point.Y - TicksLenght / 2 - (ScaleWidth / 2));
							// нижний конец верхней трети отметки
							p2 = new Vector(Direction, point.X, point.Y - ScaleWidth / 2);
							// верхний конец нижней трети отметки
							p3 = new Vector(Direction, point.X, point.Y + ScaleWidth / 2);
							// нижний конец отметки
							p4 = new Vector(Direction, point.X, point.Y + TicksLenght / 2 + (ScaleWidth / 2));
							DrawLine(g, GetColor(temp * 100), p1, p2, p3, p4);
						}
					}
				}
			}

			// Теперь запишем текст
			if (LabelsPosition != SliderElementsPosition.None)
			{
				// Будем использовать либо все Labels, если они заполнены, либо значения ключевых отметок
				bool useValue = false;
				// Any non-empty entry in Labels switches to custom labels; then every entry is
				// placed, empty ones included, spread evenly.
				if (labels != null)
					for (int i = 0; i < labels.Length; i++)
						if ((labels[i] != string.Empty) && (labels[i] != null))
						{
							useValue = true;
							break;
						}
				// N custom labels need N-1 gaps; a single label gives divs 0 and is placed at
				// mid-scale (0.5) so that division by zero does not happen.
				int divs = useValue ? labels.Length - 1 : ScaleLabelDivisions;
				for (int i = 0; i <= divs; i++)
				{
					string text = FormatValue(PercentToValue((divs != 0) ? (decimal)(i) / divs : (decimal)(0.5)));
					if (useValue)
						text = labels[i];
					Vector textSize = new Vector(g.MeasureString(text, Font).ToSize());
					DrawText(g, (divs != 0) ? (decimal)(i) / divs : (decimal)(0.5), text, LabelsPosition, Color.Transparent);
				}
			}
		}

		/// <summary>
		/// Отрисовка динамического образа. Таким образом, статическим элементом является шкала
		/// и сама линейка, динамическим - указательный состав
		/// </summary>
		protected override void DrawDynamic(Graphics g)
		{
			DrawCurrentValue(g);
		}

		/// <summary>
		/// Отрисовка указателя
		/// </summary>
		protected virtual void DrawCurrentValue(Graphics g)
		{
			if (ValuePosition != SliderElementsPosition.None)
			{
				// отрисовка указателя со значением показаний
				string text = Value.ToString(Format);
				DrawText(g, ValueToPercent(Value), text, ValuePosition, ValueBackgroundColor);
			}
		}

		/// <summary>
		/// Возвращает положение отметки для заданной величины от нуля до одного
		/// </summary>
		/// <param name="value">Величина для которой вычисляется положение, выраженная как процент от полного диапазона</param>
		protected Vector FromPoint(decimal value)
		{
			// Percent in 0..1 is turned into a value and back through ToPoint, so the mark follows
			// the same mapping as the pointer.
			Vector point = ToPoint(PercentToValue(value));
			return new Vector(point[Direction], point.GetSecondaryValue(Direction));
		}

		/// <summary>
		/// Возвращает положение отметки для заданного значения
		/// </summary>
		/// <param name="value">Величина для которой вычисляется положение на шкале</param>
		protected override Vector ToPoint(decimal value)
		{
			return StartPoint + (EndPoint - StartPoint) * ValueToPercent(value);
		}

		/// <summary>
		/// Возвращает величину, соответствующую указанной точке
		/// </summary>
		/// <param name="v">
		/// Вектор расположения точки относительно начала системы координат органа управления
		/// </param>
		protected override decimal ToValue(Vector v)
		{
			// Inverse of ToPoint along the scale axis only; if StartPoint and EndPoint coincide
			// the divisor is zero and decimal division throws.
			return PercentToValue((v[Direction] - StartPoint[Direction]) / (EndPoint[Direction] - StartPoint[Direction]));
		}

		/// <summary>
		/// Возвращает цвет участка шкалы с учетом своевременной инициализации массива SectionsColors
		/// </summary>
		/// <param name="curentValue">Текущее значение величины шкалы в процентах от полного диапазона она</param>
		/// <returns>Цвет участка шкалы, соответствующий текущему значению</returns>
		protected virtual Color GetColor(decimal curentValue)
		{
			// Percents above every section's maximum fall back to black.
			foreach (ColorSection colorSection in SectionsColors)
				if (colorSection.MaximumPercent >= curentValue)
					return colorSection.Color;
			return Color.Black;
		}
		#endregion
	}
}
