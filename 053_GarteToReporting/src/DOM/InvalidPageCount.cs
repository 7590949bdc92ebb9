namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Определяет, как обрабатывать некорректное количество страниц.
	/// </summary>
	public enum InvalidPageCount
	{
		/// <summary>
		/// Сгенерировать исключение.
		/// </summary>
		ThrowException,
		/// <summary>
		/// Игнорировать возникшую ошибку.
		/// </summary>
		Ignore
	}
}
