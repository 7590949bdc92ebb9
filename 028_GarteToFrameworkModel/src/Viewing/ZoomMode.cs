namespace GarteTo.Framework.Model.Viewing
{
	/// <summary>
	/// Режим масштабирования.
	/// </summary>
	[ExcludeDocumentation]
	public enum ZoomMode
	{
		/// <summary>
		/// Масштаб задан коэффициентом.
		/// </summary>
		Relative
	}
}
