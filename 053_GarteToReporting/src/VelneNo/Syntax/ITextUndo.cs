namespace GarteTo.Reporting.VelneNo.Syntax
{
	/// <summary>
	/// An entry of a <see cref="ITextUndoList"/>.
	/// </summary>
	public interface ITextUndo
	{
	}
}
