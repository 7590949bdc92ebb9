/*
 * License provider whose static constructor clears the inherited _showWindows flag when this type
 * is first used.
 */
using GarteTo.Framework;
using GarteTo.Framework.Licensing;

namespace GarteTo.Reporting.WebViewer.Server
{
    [ExcludeDocumentationAttribute]
    public class RSSWebViewLicenseProvider : GarteToLicenseProvider
    {
        static RSSWebViewLicenseProvider()
        {
            _showWindows = false;
        }
    }
}
