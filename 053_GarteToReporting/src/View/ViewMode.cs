namespace GarteTo.Reporting.View
{
	// Режим просмотра
	public enum ViewMode
	{
		// Одна страница
        SinglePage,
		// Непрерывный просмотр
        ContinuedPage
	}
}
