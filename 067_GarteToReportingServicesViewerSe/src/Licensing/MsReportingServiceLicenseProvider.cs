/*
 * Declares a license provider type that adds no members and takes all its behavior from
 * GarteToLicenseProvider.
 */
namespace GarteTo.ReportingServices.Viewer.Server.Licensing
{
    using GarteTo.Framework.Licensing;
    using GarteTo.Framework;
    


    class MsReportingServiceLicenseProvider : GarteToLicenseProvider
    {
    }
}
