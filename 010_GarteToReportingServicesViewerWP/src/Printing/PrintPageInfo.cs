using System.Windows.Media;
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.WPF.Printing
{
	/// <summary>
	/// Класс содержит информацию о данных страницы для печати
	/// </summary>
	internal class PrintPageInfo
	{
		/// <summary>
		/// Визуальная кисть для отрисовки страницы
		/// </summary>
		private VisualBrush _visualBrush;

		/// <summary>
		/// Визуальная кисть для отрисовки страницы
		/// </summary>
		public VisualBrush VisualBrash
		{
			// One brush is shared by every tile cut from the same report page. Each tile sets the
			// brush's Viewbox to its own area just before it is rendered.
			get { return _visualBrush; }
			set { _visualBrush = value; }
		}
		/// <summary>
		/// Относительный (относительно окна отрисовки) левый верхний угол фрагмента страницы для печати
		/// </summary>
		private Point _viewPoint;

		/// <summary>
		/// Относительный (относительно окна отрисовки) левый верхний угол фрагмента страницы для печати
		/// </summary>
		public Point ViewPoint
		{
			// The point is in the page content's own units from its top-left corner and becomes
			// the Viewbox origin. For example, the second tile in a row of 624-wide tiles starts
			// at (624, 0).
			get { return _viewPoint; }
			set { _viewPoint = value; }
		}

		/// <summary>
		/// Левый отступ для фрагмента страницы для печати
		/// </summary>
		private double _leftMargin;

		/// <summary>
		/// Левый отступ для фрагмента страницы для печати
		/// </summary>
		public double LeftMargin
		{
			// The margins are the part of the document margin that the printer's own unprintable
			// edge does not already cover, so they are never negative.
			get { return _leftMargin; }
			set { _leftMargin = value; }
		}

		/// <summary>
		/// Правый отступ для фрагмента страницы для печати
		/// </summary>
		private double _rightMargin;

		/// <summary>
		/// Правый отступ для фрагмента страницы для печати
		/// </summary>
		public double RightMargin
		{
			get { return _rightMargin; }
			set { _rightMargin = value; }
		}

		/// <summary>
		/// Верхний отступ для фрагмента страницы для печати
		/// </summary>
		private double _topMargin;

		/// <summary>
		/// Верхний отступ для фрагмента страницы для печати
		/// </summary>
		public double TopMargin
		{
			get { return _topMargin; }
			set { _topMargin = value; }
		}

		/// <summary>
		/// Нижний отступ для фрагмента страницы для печати
		/// </summary>
		private double _bottomMargin;

		/// <summary>
		/// Нижний отступ для фрагмента страницы для печати
		/// </summary>
		public double BottomMargin
		{
			get { return _bottomMargin; }
			set { _bottomMargin = value; }
		}
	}
}
