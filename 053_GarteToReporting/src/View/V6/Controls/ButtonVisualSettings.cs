using System.Drawing;

namespace GarteTo.Reporting.View.V6.Controls
{
	/// <summary>
	/// Внешний вид кнопки в зависимости от состояния
	/// </summary>
	internal class ButtonVisualSettings
	{
		/// <summary>
		/// Инициализация внешнего вида кнопки, используя стандартные кисти и ручки
		/// </summary>
		/// <param name="fillBrush"></param>
		/// <param name="borderPen"></param>
		/// <param name="textBrush"></param>
		public ButtonVisualSettings(Brush fillBrush, Pen borderPen, Brush textBrush)
		{
			// The brushes and pen are stored by reference; this class does not dispose them, so
			// their owner must keep them alive while the button paints.
			this.FillBrush = fillBrush;
			this.BorderPen = borderPen;
			this.TextBrush = textBrush;
		}

		/// <summary>
		/// Цвет закраски фона кнопки
		/// </summary>
		public Brush FillBrush { get; set; }

		/// <summary>
		/// Цвет и ширина границы кнопки
		/// </summary>
		public Pen BorderPen { get; set; }

		/// <summary>
		/// Цвет текста кнопки
		/// </summary>
		public Brush TextBrush { get; set; }
	}
}
