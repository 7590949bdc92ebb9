/*
 * Supplies the licensing details for the OLAP assembly by overriding three LicenseHolder
 * properties. The agreement text is read again from an embedded RTF resource each time
 * LicenseAgreement is read.
 */
using System.IO;
using GarteTo.Framework;
using GarteTo.Framework.Licensing;

namespace GarteTo.Olap.Licensing
{
    [ExcludeDocumentation]
	public class OlapModelKitLicenseHolder : LicenseHolder
	{
        public override string LicenseAgreement { get { return GetLicenseText(); } }

        private string GetLicenseText()
        {
            string s = string.Empty;

            // Any failure is caught here and replaced by a minimal RTF document, so callers always
            // get RTF text. Failures include a missing resource, where the stream is null and the
            // StreamReader constructor throws.
            try
            {
                using (Stream stream = this.GetType().Assembly.GetManifestResourceStream("GarteTo.Olap.Licensing.License.rtf"))
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        s = reader.ReadToEnd();
                    }
                }
            }
            catch
            {
                s = @"{\rtf License text not found}";
            }
            return s;
        }

        public override string ProductName
        {
            get { return "SharpShooter OLAP"; }
        }

        public override string BuyLink
        {
            get { return "http://shop.example/Product.aspx?lang=en&pid=32&tid=olappricelist"; }
        }
	}
}
