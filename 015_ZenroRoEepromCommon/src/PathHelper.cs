/*
 * Derives a per-user data directory, the executable's directory and a versioned dialog title from
 * the project's assembly info and the command line; the members share no state.
 */
using System;
using System.IO;

namespace ZenroRo.Eeprom.Common
{
    public static class PathHelper
    {
        public static string UserDirectory
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), My.MyProject.Application.Info.CompanyName), My.MyProject.Application.Info.ProductName);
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
                string v = My.MyProject.Application.Info.Version.ToString();
                return String.Concat(My.MyProject.Application.Info.Title, " v", v.Substring(0, v.IndexOf('.', v.IndexOf('.') + 1)));
            }
        }
    }
}
