using System.ComponentModel;
using System.IO;
using GarteTo.Framework;
using GarteTo.Framework.Licensing;

namespace GarteTo.Reporting.Web
{
    /// <exclude/>
    /// <summary>
    /// Implements a class that retrieves a license agreement text for the appropriate setup project in the RTF format. 
    /// </summary>
    [ExcludeDocumentation]
    public class ReportWebLicenseHolder : LicenseHolder
    {
        /// <summary>
        /// Gets a license agreement to display in the Setup Wizard.
        /// </summary>
        /// <value>A license agreement to display in the Setup Wizard.</value>
        public override string LicenseAgreement
        {
            get
            {
                // The resource is read again on every access, since nothing is cached.
                return GetLicenseText();
            }
        }

        private string GetLicenseText()
        {
            string licenseText = string.Empty;
            try
            {
                // The resource name is resolved relative to the namespace of
                // ReportWebLicenseHolder, so License.rtf has to be embedded in that same
                // namespace. A missing resource gives a null stream, and the StreamReader
                // constructor then throws ArgumentNullException.
                using (Stream s = GetType().Assembly.GetManifestResourceStream(typeof(ReportWebLicenseHolder), "License.rtf"))
                {
                    using (StreamReader sr = new StreamReader(s))
                    {
                        licenseText = sr.ReadToEnd();
                    }
                }
            }
            catch
            {
                licenseText = "{\\rtf License text not found}";
            }
            return licenseText;
        }

        /// <summary>
        /// Gets a product name  for the current session.
        /// </summary>
        /// <value>A product name  for the current session.</value>
        public override string ProductName
        {
            get
            {
                return "SharpShooter Reports";
            }
        }

        /// <summary>
        /// Gets the link to the results of search for purchase product.
        /// </summary>
        /// <value>The link to the results of search for purchase product.</value>
        public override string BuyLink
        {
            get
            {
                return "http://vendor.example/Product.aspx?lang=en&pid=21&tid=rsspricelist";
            }
        }
    }

    /// <exclude/>
    /// <summary>
    /// Implements the license provider for the assembly.
    /// </summary>
    [ExcludeDocumentation]
    public class ReportingWebLicenseProvider : GarteToLicenseProvider
    {
    }
}
