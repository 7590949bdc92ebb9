/*
 * Static helpers giving per-user and program folder paths, a message-box title from product name
 * and version, and a digits-only string test.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace SecurityInterfacer
{
    static class Utils
    {
        /// <summary>
        /// The pattern is anchored and uses *, so an empty string also counts as numeric.
        /// </summary>
        private static Regex numeric = new Regex("^[0-9]*$");


        public static string UserDirectory
        {
            get
            {
                // Nests company name, then product name, under the local application data folder.
                return Path.Combine(Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.LocalApplicationData),
                    Application.CompanyName),
                    Application.ProductName);
            }
        }


        public static string ApplicationDirectory
        {
            get
            {
                return Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]);
            }
        }


        public static string MessageBoxTitle
        {
            get
            {
                string fullAppVer = Application.ProductVersion;
                return Application.ProductName + " v" + fullAppVer.Substring(0,
                    fullAppVer.IndexOf('.', fullAppVer.IndexOf('.') + 1));
            }
        }


        public static bool IsStringNumeric(string input)
        {
            return numeric.IsMatch(input);
        }
    }
}
