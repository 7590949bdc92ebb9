namespace GarteTo.Framework.Model
{
	/// <summary>
	/// Обработчик событий, связанных со свойствами.
	/// </summary>
	[ExcludeDocumentation]
	public delegate void PropertyEventHandler(object sender, PropertyEventArgs e);
}
