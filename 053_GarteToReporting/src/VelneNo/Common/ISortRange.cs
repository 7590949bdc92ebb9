using System;
using System.Collections.Generic;
using System.Drawing;


namespace GarteTo.Reporting.VelneNo.Common
{
	/// <summary>
	/// Диапазон ячеек в списке отсортированных диапазонов.
	/// </summary>
	public interface ISortRange : IRange
	{
		/// <summary>
		/// Стереть список диапазонов ячеек.
		/// </summary>
		new void Clear();

		/// <summary>
		/// Входит ли диапазон в состав этого диапазона?
		/// </summary>
		bool Contains(IRange range);

		/// <summary>
		/// Добавить диапазон к списку диапазонов.
		/// </summary>
		int Add(ISortRange range);

		/// <summary>
		/// Получить список ячеек.
		/// </summary>
		void GetRanges(IList<IRange> ranges);

		/// <summary>
		/// Проверить диапазоны на блокировку удаления.
		/// </summary>
		/// <returns>true если результат отрицательный</returns>
		bool BlockDeleting(Rectangle rect, IRangeList list, IComparer<IRange> comparer);

		/// <summary>
		/// Обновить позиции диапазонов.
		/// </summary>
		bool PositionChanged(int x, int y, int deltaX, int deltaY, IRangeList list, IComparer<IRange> comparer);

		/// <summary>
		/// Диапазон нетто этого диапазона.
		/// </summary>
		IRange Range { get; }

        /// <summary>
        /// Диапазоны, из которых состоит данный диапазон.
        /// </summary>
		ISortList<IRange> Ranges { get; }


		/// <summary>
		/// Индекс диапазона.
		/// </summary>
		int Index { get; }
	}
}
