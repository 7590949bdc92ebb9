namespace GarteTo.Framework.Model
{
	/// <summary>
	/// Вид изменения страницы документа.
	/// </summary>
	[ExcludeDocumentation]
	public enum PageInvalidationMode
	{
		/// <summary>
		/// Изменилась область страницы.
		/// </summary>
		RegionInvalidation,
		/// <summary>
		/// Изменился размер страницы.
		/// </summary>
		PageSizeChanged,
		/// <summary>
		/// Страница добавлена.
		/// </summary>
		PageAdded,
		/// <summary>
		/// Страница удалена.
		/// </summary>
		PageRemoved
	}
}
