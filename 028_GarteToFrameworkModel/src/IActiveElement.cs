namespace GarteTo.Framework.Model
{
	/// <summary>
	/// Элемент документа, реагирующий на указатель мыши.
	/// </summary>
	[ExcludeDocumentation]
	public interface IActiveElement
	{
		void DoMouseDown(MouseArguments args);
		void DoMouseUp(MouseArguments args);
		void DoMouseMove(MouseArguments args);
		void DoMouseEnter(MouseArguments args);
		void DoMouseLeave(MouseArguments args);
	}
}
