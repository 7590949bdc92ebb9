using System;
using System.Drawing;


namespace GarteTo.Reporting.VelneNo.Common
{
	/// <summary>
	/// Диапазон ячеек.
	/// </summary>
	public interface IRange : ICloneable
	{
		/// <summary>
		/// Присвоить диапазон из другого объекта диапазона.
		/// </summary>
		void Assign(IRange source);

		/// <summary>
		/// Левый верхний угол.
		/// </summary>
		Point StartPoint { get; set; }

		/// <summary>
		/// Правый нижний угол.
		/// </summary>
		Point EndPoint { get; set; }

		/// <summary>
		/// Размер диапазона.
		/// </summary>
		Size Size { get; set; }

		/// <summary>
		/// Диапазон пустой
		/// </summary>
		bool IsEmpty { get; }
	}
}
