namespace GarteTo.ReportingServices.Viewer.ExtensionLink
{
	/// <summary>
	/// Kind of a rendered document.
	/// </summary>
	public enum DocumentExTypeEnum
	{
		Error = 0,
		Report = 1
	}
}
