namespace GarteTo.Framework.Model
{
	/// <summary>
	/// Элемент документа с закладкой и текстом для поиска.
	/// </summary>
	[ExcludeDocumentation]
	public interface IDocumentElement
	{
		/// <summary>
		/// Закладка элемента; закладки оглавления начинаются с "#".
		/// </summary>
		string Bookmark{get;}

		/// <summary>
		/// Определяет, содержит ли элемент указанный текст.
		/// </summary>
		bool FindText(string text, FindTextOptions options);
	}
}
