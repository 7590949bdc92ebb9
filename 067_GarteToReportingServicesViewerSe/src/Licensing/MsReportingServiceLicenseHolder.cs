using System.IO;
using GarteTo.Framework.Licensing;
using GarteTo.Framework;


namespace GarteTo.ReportingServices.Viewer.Server.Licensing
{
    [ExcludeDocumentation]
    class MsReportingServiceLicenseHolder : LicenseHolder
    {
        public const string BuyNowLink =
            "http://www.vendor.example/Product.aspx?lang=en&pid=116&tid=slforrspricelist&" +
            "utm_source=software&utm_medium=trial&utm_campaign=SSRSInstallation";

        /// <summary>
        /// Gets the full text of the license agreement, read from the embedded resource.
        /// </summary>
        public override string LicenseAgreement
        {
            // The resource is read again on every access, with nothing cached.
            get { return GetLicenseText(); }
        }

        private string GetLicenseText()
        {
            string licAgreementText = string.Empty;
            try
            {
                // The resource name must match the default namespace, folder and file name of the
                // embedded License.rtf, or the fallback text is used.
                using (Stream resourceStream =
                    GetType().Assembly.GetManifestResourceStream(
                    "GarteTo.ReportingServices.Viewer.Server.Licensing.License.rtf"))
                {
                    using (StreamReader resourceReader = new StreamReader(resourceStream))
                    {
                        licAgreementText = resourceReader.ReadToEnd();
                    }
                }
            }
            catch 
            {
                // Any failure, including a missing resource that gives a null stream to the
                // reader, is replaced by a short RTF placeholder, so callers always receive RTF
                // text.
                licAgreementText = @"{\rtf License text not found}";
            }

            return licAgreementText;
        }
    
        /// <summary>
        /// Name of the product that will be displayed in the license dialogs. 
        /// </summary>
        public override string ProductName
        {
            get { return "Silverlight Viewer for Reporting Services"; }
        }

        /// <summary>
        /// Absolute URL of the page where users should be redirected when they want to buy the product.
        /// </summary>
        public override string BuyLink
        {
            get { return BuyNowLink; }
        }
    }
}
