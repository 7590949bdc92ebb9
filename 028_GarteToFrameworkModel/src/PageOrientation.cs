namespace GarteTo.Framework.Model
{
	/// <summary>
	/// Ориентация страницы.
	/// </summary>
	[ExcludeDocumentation]
	public enum PageOrientation
	{
		/// <summary>
		/// Книжная.
		/// </summary>
		Portrait,
		/// <summary>
		/// Альбомная.
		/// </summary>
		Landscape
	}
}
