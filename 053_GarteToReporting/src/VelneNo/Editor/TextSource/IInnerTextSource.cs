namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// Marks a text source whose text is part of the entity being designed.
	/// </summary>
	public interface IInnerTextSource : ITextSource
	{
	}
}
