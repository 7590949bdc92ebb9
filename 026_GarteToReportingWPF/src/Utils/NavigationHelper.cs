using System;
using System.Diagnostics;

namespace GarteTo.Reporting.WPF.Utils
{
    /// <summary>
    /// Opens a hyperlink of the report with the program the system has for it, a web address in
    /// the browser.
    /// </summary>
    internal static class NavigationHelper
    {
        public static void Navigate(Uri navigationUri)
        {
            Process.Start(navigationUri.AbsoluteUri);
        }
    }
}
