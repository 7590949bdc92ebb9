using System.Collections;
using System.Collections.Generic;


namespace GarteTo.Reporting.VelneNo.Common
{
	/// <summary>
	/// Сортируемый список диапазонов.
	/// </summary>
	public interface ISortList<T> : IList<T>
	{
		/// <summary>
		/// Найти точное вхождение. (одинаковые диапазоны).
		/// </summary>
		/// <param name="obj">Элемент.</param>
		/// <param name="index">Индекс найденного элемента.</param>
		/// <returns>Найден ли элемент</returns>
		bool FindExact(T obj, out int index, IComparer<T> comparer);

		/// <summary>
		/// Найти первое вхождение. (диапазон, включающий другой диапазон).
		/// </summary>
		/// <param name="obj">Элемент.</param>
		/// <param name="index">Индекс найденного элемента.</param>
		/// <returns>Найден ли элемент</returns>
		bool FindFirst(T obj, out int index, IComparer<T> comparer);

		/// <summary>
		/// Найти последнее вхождение.
		/// </summary>
		/// <param name="obj">Элемент.</param>
		/// <param name="index">Индекс найденного элемента.</param>
		/// <returns>Найден ли элемент</returns>
		bool FindLast(T obj, out int index, IComparer<T> comparer);

		/// <summary>
		/// Найти точное вхождение. (одинаковые диапазоны).
		/// </summary>
		/// <param name="obj">Элемент.</param>
		/// <param name="index">Индекс найденного элемента.</param>
		/// <returns>Найден ли элемент</returns>
		bool FindExact(object obj, out int index, IComparer comparer);

		/// <summary>
		/// Найти первое вхождение. (диапазон, включающий другой диапазон).
		/// </summary>
		/// <param name="obj">Элемент.</param>
		/// <param name="index">Индекс найденного элемента.</param>
		/// <returns>Найден ли элемент</returns>
		bool FindFirst(object obj, out int index, IComparer comparer);

		/// <summary>
		/// Найти последнее вхождение.
		/// </summary>
		/// <param name="obj">Элемент.</param>
		/// <param name="index">Индекс найденного элемента.</param>
		/// <returns>Найден ли элемент</returns>
		bool FindLast(object obj, out int index, IComparer comparer);

        /// <summary>
        /// The Find methods locate items by comparer order, so sort with the same comparer that
        /// later lookups use. A different ordering can give wrong indexes. The object and IComparer
        /// overloads serve callers without a typed comparer.
        /// </summary>
        void Sort(IComparer<T> comparer);
	}
}
