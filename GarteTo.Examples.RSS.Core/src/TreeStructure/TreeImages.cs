namespace GarteTo.Examples.RSS.Core.TreeStructure
{
	/// <summary>
	/// Images the catalogue shows beside a sample.
	/// </summary>
	public enum TreeImages
	{
		Reports,
		Chart
	}
}
