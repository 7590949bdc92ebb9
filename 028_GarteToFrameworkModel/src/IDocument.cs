namespace GarteTo.Framework.Model
{
	using System.Collections;
	using GarteTo.Framework.Drawing;

	/// <summary>
	/// Документ, состоящий из страниц.
	/// </summary>
	[ExcludeDocumentation]
	public interface IDocument
	{
		/// <summary>
		/// Страницы документа (<see cref="IPage"/>).
		/// </summary>
		IList Pages{get;}

		/// <summary>
		/// Возникает, когда страницу или ее область нужно перерисовать.
		/// </summary>
		event PageInvalidateEventHandler Invalidated;

		/// <summary>
		/// Требует перерисовки всей страницы.
		/// </summary>
		void Invalidate(IPage page);

		/// <summary>
		/// Требует перерисовки области страницы.
		/// </summary>
		void Invalidate(IPage page, VectorRectangle region);
	}
}
