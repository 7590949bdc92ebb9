/*
 * License provider adding no members; all behavior comes from GarteToLicenseProvider.
 */
using GarteTo.Framework.Licensing;

namespace GarteTo.ReportingServices.Viewer.WPF.Licensing
{
    class MsReportingServiceLicenseProvider : GarteToLicenseProvider
    {
    }
}
