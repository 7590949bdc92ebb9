namespace GarteTo.Framework.Model
{
	using System.Collections;

	/// <summary>
	/// Список элементов составного элемента.
	/// </summary>
	[ExcludeDocumentation]
	public interface IElementList : ICollection
	{
	}
}
