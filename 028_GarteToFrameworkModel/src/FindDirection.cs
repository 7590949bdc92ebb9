namespace GarteTo.Framework.Model
{
	/// <summary>
	/// Направление поиска.
	/// </summary>
	[ExcludeDocumentation]
	public enum FindDirection
	{
		/// <summary>
		/// К концу документа.
		/// </summary>
		Down,
		/// <summary>
		/// К началу документа.
		/// </summary>
		Up
	}
}
