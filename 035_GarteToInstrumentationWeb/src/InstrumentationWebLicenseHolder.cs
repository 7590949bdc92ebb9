/*
 * Supplies this package's licensing details to the licensing framework: a fixed product name, a
 * fixed purchase link, and a license agreement read from an embedded resource. The agreement is
 * read on first request and then served from a cached string, so the resource stream is opened
 * only until a non-empty text has been loaded.
 */
using System;
using System.Web.UI;
using System.Reflection;
using System.ComponentModel;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Web.Design;
using GarteTo.Instrumentation.Renderers;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Licensing;

namespace GarteTo.Instrumentation.Web
{
    /// <summary>
    /// Provides access to installation/environment information on SharpShooter Gauges for ASP.NET product for developers.
    /// </summary>
    public class InstrumentationWebLicenseHolder : LicenseHolder
    {
        /// <summary>
        /// An empty string marks "not loaded yet", so the getter uses it as its cache test.
        /// </summary>
        private string LicenseText = string.Empty;

		/// <summary>
        /// Gets product license agreement.
        /// </summary>
        public override string LicenseAgreement
        {
            get
            {
                if(LicenseText == string.Empty)
                {
                    // The Type overload prefixes the resource name with that type's namespace, so
                    // the file must be embedded under GarteTo.Instrumentation.Web.
                    using(System.IO.Stream licenseStream = typeof(InstrumentationWebLicenseHolder).Assembly.GetManifestResourceStream(typeof(InstrumentationWebLicenseHolder), "License.rtf"))
                    {
                        if (licenseStream == null)
                        {
                            // Without the resource, every read of the property throws, because
                            // nothing is cached.
                            throw new NullReferenceException("License.rtf is missing.");
                        }
                        using(System.IO.StreamReader sr = new System.IO.StreamReader(licenseStream))
                        {
                            // If the embedded file is empty, the cache stays empty and the
                            // resource is reopened on every call.
                            LicenseText = sr.ReadToEnd();
                        }
                    }
                 }
                 return LicenseText;
            }
        }

		/// <summary>
		/// Gets practical product name.
		/// </summary>
		public override string ProductName
		{
			get
			{
				return "SharpShooter Gauges";
			}
		}

		#region Links

        /// <summary>
        /// Gets product buy URL.
        /// </summary>
        public override string BuyLink
        {
            get
            { 
                // The address is returned as a constant, with no lookup.
                return "http://shop.example/Product.aspx?lang=en&pid=22&tid=imkpricelist";
            }
        }

		#endregion Links

	}
}
