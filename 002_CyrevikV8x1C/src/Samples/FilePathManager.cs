/*
 * Builds the shared data paths: the all-users application data folder plus a fixed manufacturer
 * folder, then a subfolder named after the executing assembly's product attribute.
 */
using System;
using System.IO;
using System.Reflection;

namespace Cyrevik.V8x1C.Samples
{
    public static class FilePathManager
    {
        private const string Manufacturer = "Cyrevik";

        public static string CyrevikDataPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Manufacturer);
            }
        }

        public static string ProductDataPath
        {
            get
            {
                return Path.Combine(CyrevikDataPath, ProductName);
            }
        }

        private static string ProductName
        {
            get
            {
                // Indexing [0] throws if the assembly has no AssemblyProductAttribute.
                AssemblyProductAttribute aAttr = (AssemblyProductAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0];

                return aAttr.Product;
            }
        }

    }
}
