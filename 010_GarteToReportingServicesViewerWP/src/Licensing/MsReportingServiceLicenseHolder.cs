/*
 * Supplies the viewer's product name, purchase link and license agreement text to the shared
 * LicenseHolder base.
 */
using System.IO;
using GarteTo.Framework;
using GarteTo.Framework.Licensing;

namespace GarteTo.ReportingServices.Viewer.WPF.Licensing
{
    [ExcludeDocumentationAttribute]
    class MsReportingServiceLicenseHolder : LicenseHolder
    {
        /// <summary>
        /// Purchase page returned by BuyLink.
        /// </summary>
        public const string BuyNowLink =
                    "http://www.vendor.example/Product.aspx?lang=en&pid=148&tid=wpfrspricelist";

        public override string LicenseAgreement
        {
            get { return GetLicenseText(); }
        }

        /// <summary>
        /// Reads the agreement from an embedded RTF resource on every property read. Any failure,
        /// including a missing resource, returns a minimal RTF placeholder instead of throwing.
        /// </summary>
        string GetLicenseText()
        {
            var agreementText = string.Empty;
            try
            {
                using (var stream = GetType().Assembly.GetManifestResourceStream("GarteTo.ReportingServices.Viewer.WPF.Licensing.License.rtf"))
                using (var reader = new StreamReader(stream))
                    agreementText = reader.ReadToEnd();
            }
            catch
            {
                agreementText = @"{\rtf License text not found}";
            }
            return agreementText;
        }

        public override string ProductName
        {
            get { return "WPF Viewer for Reporting Services"; }
        }

        public override string BuyLink
        {
            get
            {
                return BuyNowLink;
            }
        }
    }
}
