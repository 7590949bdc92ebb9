namespace GarteTo.Framework.Model
{
	/// <summary>
	/// Элемент документа, содержащий другие элементы.
	/// </summary>
	[ExcludeDocumentation]
	public interface ICompositeElement : IElement
	{
		/// <summary>
		/// Дочерние элементы.
		/// </summary>
		IElementList Elements{get;}
	}
}
