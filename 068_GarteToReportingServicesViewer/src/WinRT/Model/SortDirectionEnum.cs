namespace GarteTo.ReportingServices.Viewer.WinRT.Model
{
	/// <summary>
	/// Values follow declaration order: Ascending 0, Descending 1, None 2.
	/// </summary>
	public enum SortDirectionEnum
	{
		Ascending,
		Descending,
		None
	}
}
