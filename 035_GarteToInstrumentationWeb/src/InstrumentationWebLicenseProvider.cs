using GarteTo.Instrumentation.Model;
using GarteTo.Framework.Licensing;

namespace GarteTo.Instrumentation.Web
{
    /// <summary>
    /// Summary description for InstrumentationWebLicenseProvider.
    /// </summary>
    public class InstrumentationWebLicenseProvider : GarteToLicenseProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentationWebLicenseProvider"/> class.
        /// </summary>
        public InstrumentationWebLicenseProvider()
        {
        }
    }
}
