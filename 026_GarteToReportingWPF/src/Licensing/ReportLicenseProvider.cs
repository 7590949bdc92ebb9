namespace GarteTo.Reporting.WPF.Licensing
{
	/// <summary>
	/// The licence provider of the WPF viewer: the report engine's provider under the viewer's
	/// Licensing namespace.
	/// </summary>
	public class ReportLicenseProvider : GarteTo.Reporting.Licensing.ReportLicenseProvider
	{
	}
}
