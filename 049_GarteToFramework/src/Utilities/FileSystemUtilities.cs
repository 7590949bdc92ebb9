/*
 * Makes a file name from arbitrary text: it trims the text, replaces each character the platform
 * forbids in file names with an underscore, then cuts the result to at most 50 characters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace GarteTo.Framework.Utilities
{
    [ExcludeDocumentation]
    public static class FileSystemUtilities
    {
        public static string PrepareFileName(string fileName)
        {
            StringBuilder result = new StringBuilder(fileName.Trim());
            char[] fileChars = Path.GetInvalidFileNameChars();
            foreach (char c in fileChars)
            {
                result.Replace(c, '_');
            }
            if (result.Length > 50)
            {
                result.Remove(50, result.Length - 50);
            }
            return result.ToString();
        }
    }
}
