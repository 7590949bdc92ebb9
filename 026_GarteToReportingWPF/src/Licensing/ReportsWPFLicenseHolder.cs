/*
 * Provides the licensing framework with this reporting package's product name, purchase link and
 * licence agreement. The agreement is read as RTF text from a manifest resource in the assembly of
 * the holder's runtime type.
 */
using System.IO;
using GarteTo.Framework.Licensing;

namespace GarteTo.Reporting.WPF.Licensing
{
	internal class ReportsWPFLicenseHolder : LicenseHolder
	{
		 
        public override string LicenseAgreement
        {
            get 
            {
                // The resource is opened and read again on every get; nothing is cached.
                return GetLicenseText();
            }
        }

        private string GetLicenseText()
        {
            string text = string.Empty;
            // A missing resource gives a null stream, which makes the StreamReader constructor
            // throw. That and any other failure fall through to a minimal RTF string, so the
            // getter never throws.
            try
            {
                using (Stream stream = GetType().Assembly.GetManifestResourceStream("GarteTo.Reporting.WPF.Licensing.License.rtf"))
                {
                    using(StreamReader sr = new StreamReader(stream))
                    {
                        text = sr.ReadToEnd();
                    }
                }
            }
            catch
            {
                text = @"{\rtf License text not found}";
            }
            return text;
        }

        public override string ProductName 
        {
            get { return "SharpShooter Reports.WPF"; }
        }

        public override string BuyLink
        {
            get { return "http://vendor.example/Product.aspx?lang=en&pid=21&tid=rsspricelist"; }
        }
	}
}
