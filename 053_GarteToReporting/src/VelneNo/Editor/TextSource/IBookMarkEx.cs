namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// A bookmark with a name, a description and a link.
	/// </summary>
	public interface IBookMarkEx : IBookMark
	{
		string Name { get; set; }

		string Description { get; set; }

		string Url { get; set; }
	}
}
