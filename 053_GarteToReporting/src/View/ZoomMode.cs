namespace GarteTo.Reporting.View
{
	/// <summary>
	/// Режим масштабирования.
	/// </summary>
	public enum ZoomMode
	{
		/// <summary>
		/// Масштабирование к стандартному размеру.
		/// </summary>
		Scale,

		/// <summary>
		/// Масштабирование к целой странице.
		/// </summary>
		WholePage,

		/// <summary>
		/// Масштабирование к ширине страницы.
		/// </summary>
		PageWidth
	}
}
