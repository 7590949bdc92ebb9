namespace GarteTo.Reporting.VelneNo.Common
{
	/// <summary>
	/// Список диапазонов.
	/// </summary>
	public interface IRangeList : ISortList<IRange>
    {
		/// <summary>
		/// Обновить позиции диапазонов.
		/// </summary>
		/// <returns>true если ссылка существует.</returns>
        bool UpdatePosition(IRange range, int x, int y, int deltaX, int deltaY);
    }
}
