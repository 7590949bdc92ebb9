using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarteTo.Reporting.View.V6.Controls
{
	/// <summary>
	/// Полупрозрачный слайдер. Предоставляет пользователю возможность увеличения и уменьшения масштаба
	/// страницы просмотрщика отчетов.
	/// </summary>
	internal partial class TransparentTrackBar : UserControl
	{
		/// <summary>
		/// These GDI objects are created once per instance and are not disposed by the shown
		/// Dispose.
		/// </summary>
		private Brush _trackFill = new SolidBrush(SystemColors.ControlDark);
		private Pen _trackBorder = new Pen(SystemColors.ControlLight);
		private Brush _sliderFill = new SolidBrush(SystemColors.ControlDarkDark);
		private Pen _sliderBorder = new Pen(SystemColors.ControlLight);
		private int _min;
		private int _max = 100;
		private int _value;
		/// <summary>
		/// Horizontal inset of the track from both edges.
		/// </summary>
		private int _horizontalMargins = 5;
		private int _halfTrackHeight = 2;
		private int _halfSliderHeight = 4;
		private int _halfSliderWidth = 2;

		public TransparentTrackBar()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Минимальный уровень масштаба
		/// </summary>
		public int Min
		{
			get
			{
				return _min;
			}
			set
			{
				_min = value;
			}
		}

		/// <summary>
		/// Максимальный уровень масштаба
		/// </summary>
		public int Max
		{
			get
			{
				return _max;
			}
			set
			{
				_max = value;
			}
		}

		/// <summary>
		/// Текущий уровень масштаба
		/// </summary>
		public int Value
		{
			get
			{
				return _value;
			}
			set
			{
				// Values are clamped to [Min, Max]; with Min -200 and Max 200, setting 350 stores
				// 200. Setting Value does not raise ValueChanged.
				if (value < _min)
					_value = _min;
				else
					if (value > _max)
						_value = _max;
					else
						_value = value;
				Invalidate();
			}
		}

		private void TransparentTrackBar_Paint(object sender, PaintEventArgs e)
		{
			PaintControl(e.Graphics);
		}

		private void PaintControl(Graphics graphics)
		{
			// The track is centred vertically and is 4 px tall; with Width 142 and margin 5 it
			// spans x 5 to 137.
			graphics.FillRectangle(_trackFill, new Rectangle(_horizontalMargins, Height / 2 - _halfTrackHeight, Width - _horizontalMargins * 2, _halfTrackHeight * 2));
			graphics.DrawRectangle(_trackBorder, new Rectangle(_horizontalMargins, Height / 2 - _halfTrackHeight, Width - _horizontalMargins * 2, _halfTrackHeight * 2));

			Rectangle sliderRectangle = GetSliderRectangle();
			graphics.FillRectangle(_sliderFill, sliderRectangle);
			graphics.DrawRectangle(_sliderBorder, sliderRectangle);
		}

		private Rectangle GetSliderRectangle()
		{
			double partPosition = GetPartPosition();
			// Maps the fraction onto the inner track; value 0 in [-200, 200] gives 0.5 * 132 + 5 =
			// 71.
			int xCoord = Convert.ToInt32(partPosition * (Width - _horizontalMargins * 2)) + _horizontalMargins;
			return new Rectangle(xCoord - _halfSliderWidth, Height / 2 - _halfSliderHeight, 
				_halfSliderWidth * 2, _halfSliderHeight * 2);
		}

		/// <summary>
		/// Returns the value's fraction along the range, from 0 to 1.
		/// </summary>
		private double GetPartPosition()
		{
			//1. Позиция на внутренней части
			//2. Если значения одинаковы, то делим на 1
			//3. Нормирование
			int range = ( this._max - this._min );
			// When Min equals Max, dividing by 1 instead avoids division by zero and puts the
			// slider at the left end.
			if ( range == 0 )
				range = 1;
			return 1.0f * ( this._value - this._min ) / range;
		}

		private void SetValueFromPosition(Point point)
		{
			//1. Если позиция за пределами участка, то выйти из функции
			//2. Рассчитать относительную позицию щелчка мыши на участке
			//3. Получить масштаб с учетом минимального и максимального уровней
			//4. Требуется перерисовка
			if (point.X < _horizontalMargins || point.X > Width - _horizontalMargins)
				return;
			// For Width 142, x 71 gives (71 - 5) / 132 = 0.5, so Value = -200 + 200 = 0.
			double partPosition = 1.0f * (point.X - _horizontalMargins) / (Width - _horizontalMargins * 2);
			Value = _min + Convert.ToInt32(partPosition * (_max - _min));
			// ValueChanged is raised only from mouse input; setting Value from code stays silent.
			PerformValueChanged();
			Invalidate();
		}

		private void TransparentTrackBar_MouseClick(object sender, MouseEventArgs e)
		{
			//1. Установить позицию в соответствии с кликом мыши
			SetValueFromPosition(e.Location);
		}

		private void TransparentTrackBar_MouseMove(object sender, MouseEventArgs e)
		{
			//1. Установить позицию в соответствии с текущим положением мыши
			if (e.Button == MouseButtons.Left)
				SetValueFromPosition(e.Location);
		}
		#region События
		/// <summary>
		/// Событие, возникающее при изменении значения
		/// </summary>
		public event EventHandler ValueChanged;
		#endregion

		#region Вызов событий
		private void PerformValueChanged()
		{
			//1. Вызвать событие ValueChanged
			if (this.ValueChanged != null)
				ValueChanged(this, new EventArgs());
		}
		#endregion
	}
}
