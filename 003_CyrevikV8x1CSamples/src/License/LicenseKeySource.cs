/*
 * Keeps the license key as plain text in a License.lic file under FilePathManager.ProductDataPath.
 * It can read the key back or write it, and creates the folder first when needed.
 */
using System.IO;

namespace Cyrevik.V8x1C.Samples.License
{

    internal static class LicenseKeySource
    {
        public  static string LicenseKeyFilePath
        {
            get
            {
                return Path.Combine(FilePathManager.ProductDataPath,"License.lic");
            }
        }

        public static string ReadLicenseKey()
        {
            // When the file is missing, an empty string comes back instead of an exception.
            if (!File.Exists(LicenseKeyFilePath))
            {
                return string.Empty;
            }
            else
                return File.ReadAllText(LicenseKeyFilePath);

        }

        public static void WriteLicenseKey(string key)
        {
            string licenseDirectory = Path.GetDirectoryName(LicenseKeyFilePath);

            // The directory has to exist before WriteAllText is called, so it is created first.
            // WriteAllText then replaces any earlier key.
            if (!Directory.Exists(licenseDirectory))
            {
                Directory.CreateDirectory(licenseDirectory);
            }

            File.WriteAllText(LicenseKeyFilePath, key);
        }

    }
}
