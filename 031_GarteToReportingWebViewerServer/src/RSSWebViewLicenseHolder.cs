/*
 * Supplies licensing details for the web viewer server. The agreement text is read on demand from
 * an RTF resource embedded in this assembly, while the product name and purchase link are fixed
 * strings.
 */
using System;
using GarteTo.Framework;
using GarteTo.Framework.Licensing;
using System.IO;
using System.Reflection;

namespace GarteTo.Reporting.WebViewer.Server
{
    [ExcludeDocumentationAttribute]
    public class RSSWebViewLicenseHolder : LicenseHolder
    {
        public override string LicenseAgreement
        {
            get { return GetLicenseText(); }
        }

        /// <summary>
        /// The resource is reopened and read in full each time LicenseAgreement is read. Any
        /// failure, such as a missing resource giving a null stream that StreamReader rejects,
        /// yields a short RTF placeholder instead of an exception.
        /// </summary>
        private string GetLicenseText()
        {
            string result = string.Empty;
            try
            {
                using (Stream licenseStream = this.GetType().Assembly.GetManifestResourceStream(
                    "GarteTo.Reporting.WebViewer.Server.License.rtf"))
                {
                    using (StreamReader sr = new StreamReader(licenseStream))
                    {
                        result = sr.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
                result = "{\\rtf License text not found}";
            }
            return result;
        }

        public override string ProductName
        {
            get
            {
                return "SharpShooter Reports.Web";
            }
        }

        public override string BuyLink
        {
            get
            {
                return "http://shop.example/Product.aspx?lang=en&pid=21&tid=rsspricelist";
            }
        }
    }
}
