namespace GarteTo.Framework.Model.Design
{
	using System;
	using GarteTo.Framework.Drawing;

	/// <summary>
	/// Служба дизайнера элементов: выдает дизайнеры элементов и создает новые элементы.
	/// Инструменты получают ее у менеджера отображения (<see cref="Viewing.ViewManager.GetService"/>).
	/// </summary>
	/// <exclude/>
	[ExcludeDocumentation]
	public interface IElementDesignerHost
	{
		/// <summary>
		/// Возвращает дизайнер элемента или null.
		/// </summary>
		object GetDesigner(IElement element);

		/// <summary>
		/// Создает элемент типа <paramref name="elementType"/> в прямоугольнике
		/// <paramref name="bounds"/> (в координатах редактируемого элемента) и добавляет его.
		/// </summary>
		void CreateElement(Type elementType, VectorRectangle bounds);
	}
}
