/*
 * Builds the device-info options for one execution by filling a DeviceInfoBuilder with the
 * execution ID, target client, DPI, optional culture, license state, trial notice and
 * resource-request names. The builder is returned rather than its XML, so the caller can still add
 * keys before calling ToString.
 */
namespace GarteTo.ReportingServices.Viewer.WinRT.Communications.Direct
{
    class DeviceInfoHelper
    {
        const string XamlTargetClient = "WinRT";

        const string WinRTBuyNowLink = "http://www.vendor.example/Product.aspx?lang=en&pid=145&tid=winrtpricelist&utm_source=software&utm_medium=trial&utm_campaign=WinRTSSRSInstallation";
        const string WinRTUnregisteredLabelText = "WinRT XAML Viewer for Reporting Services - Unregistered";

        public static DeviceInfoBuilder GetDeviceInfo(string id, string culture, int xDpi, int yDpi)
        {
            var devInfoBuilder = new DeviceInfoBuilder
            {
                ExecutionID = id,
                TrialLicenseText = "Unregistered",
                XamlTargetClient = XamlTargetClient,
                XDpi = xDpi,
                YDpi = yDpi
            };

            // With no culture the ReportLocalization key is never added, so no element for it is
            // emitted.
            if (!string.IsNullOrEmpty(culture))
                devInfoBuilder.ReportLocalization = culture;

            devInfoBuilder.IsTrialLicense = ReportViewer.LicenseInfo.IsTrial;
            // Replaces the "Unregistered" text set in the initializer; this label is the value
            // that remains.
            devInfoBuilder.TrialLicenseText = WinRTUnregisteredLabelText;
            devInfoBuilder.BuyNowLink = WinRTBuyNowLink;

            // Fixed entries naming the "rest" service part, the GetImageStream method, and the
            // parameter names used for the execution and resource IDs.
            devInfoBuilder["ResServicePart"] = "rest";
            devInfoBuilder["ResMethodName"] = "GetImageStream";
            devInfoBuilder["ResExecutionIDName"] = "id";
            devInfoBuilder["ResResourceIDName"] = "resourceId";

            return devInfoBuilder;
        }
    }
}
