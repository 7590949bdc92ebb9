using GarteTo.Framework.Licensing;

namespace GarteTo.ReportingServices.Viewer.Core.Licensing
{
	/// <summary>
	/// All behavior comes from GarteToLicenseProvider; this type only gives the component its own
	/// provider type.
	/// </summary>
	internal class MsReportingServiceLicenseProvider : GarteToLicenseProvider
	{
	}
}
