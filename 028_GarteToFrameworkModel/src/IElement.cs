namespace GarteTo.Framework.Model
{
	using GarteTo.Framework.Drawing;

	/// <summary>
	/// Элемент документа.
	/// </summary>
	[ExcludeDocumentation]
	public interface IElement
	{
		/// <summary>
		/// Составной элемент, содержащий этот элемент.
		/// </summary>
		ICompositeElement Parent{get;set;}

		/// <summary>
		/// Отображает элемент.
		/// </summary>
		void Paint(PaintArguments args);

		/// <summary>
		/// Возвращает прямоугольник, ограничивающий элемент, в координатах его владельца.
		/// </summary>
		VectorRectangle GetBoundedBox();

		/// <summary>
		/// Возвращает элемент, находящийся под указанной точкой, или null.
		/// </summary>
		IElement GetElementAt(Vector point);

		/// <summary>
		/// Требует перерисовки элемента.
		/// </summary>
		void Invalidate();

		/// <summary>
		/// Требует перерисовки прямоугольника элемента.
		/// </summary>
		void Invalidate(VectorRectangle rectangle);
	}
}
