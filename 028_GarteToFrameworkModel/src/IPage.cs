namespace GarteTo.Framework.Model
{
	/// <summary>
	/// Страница документа.
	/// </summary>
	[ExcludeDocumentation]
	public interface IPage : IElement
	{
		/// <summary>
		/// Ориентация страницы при печати.
		/// </summary>
		PageOrientation Orientation{get;}
	}
}
