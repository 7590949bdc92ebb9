namespace GarteTo.Framework.Model
{
	/// <summary>
	/// Обработчик события перерисовки страницы документа.
	/// </summary>
	[ExcludeDocumentation]
	public delegate void PageInvalidateEventHandler(object sender, PageInvalidateEventArgs e);
}
