/*
 * Supplies the license agreement text and product name by finding one viewer assembly among those
 * loaded in the current AppDomain. LoadOptions runs once, lazily, on first access to Product or
 * MasterAssembly, and caches both. The license text is read as an RTF manifest resource named
 * after the product, and any failure yields a placeholder RTF string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarteTo.Framework;
using GarteTo.Framework.Licensing;

namespace GarteTo.ReportingServices.Viewer.Core.Licensing
{
	[ExcludeDocumentation]
	internal class MsReportingServiceLicenseHolder : LicenseHolder
	{
		public const string WinRTBuyNowLink = "http://www.vendor.example/Product.aspx?lang=en&pid=145&tid=winrtpricelist&utm_source=software&utm_medium=trial&utm_campaign=WinRTSSRSInstallation";
		public const string SLBuyNowLink = "http://www.vendor.example/Product.aspx?lang=en&pid=116&tid=slforrspricelist&utm_source=software&utm_medium=trial&utm_campaign=SSRSInstallation";

		private bool _optionsLoaded;
		private string _product;
		private Assembly _masterAssembly;

	    public override string LicenseAgreement
	    {
	        get { return this.GetLicenseText(); }
	    }
		private string Product
		{
			get
			{
				LoadOptions();
				return _product;
			}
		}

		private Assembly MasterAssembly
		{
			get
			{
				LoadOptions();
				return _masterAssembly;
			}
		}

		private void LoadOptions()
		{
			if (_optionsLoaded)
				return;

			List<Assembly> assemblies =
				AppDomain.CurrentDomain.GetAssemblies().AsEnumerable()
					.Where(assembly => assembly.FullName.StartsWith("GarteTo.ReportingServices.Viewer.WPF") || assembly.FullName.StartsWith("GarteTo.ReportingServices.Viewer.Server"))
					.ToList();

			// Exactly one match sets the master assembly and takes its simple name, the text
			// before the first comma, as the product; zero or several matches leave the assembly
			// null and use the fallback name.
			if (assemblies.Count == 1)
			{
				_masterAssembly = assemblies[0];
				_product = _masterAssembly.FullName.Substring(0, assemblies[0].FullName.IndexOf(','));
			}
			else
			{
				_product = "GarteTo";
			}

			_optionsLoaded = true;
		}

		private string GetLicenseText()
		{
			string text = String.Empty;
			try
			{
				// With no master assembly, nothing is read and an empty string is returned.
				if (MasterAssembly != null)
				{
					using (var licStream = MasterAssembly.GetManifestResourceStream(Product + ".Licensing.License.rtf"))
					{
						using (var sr = new System.IO.StreamReader(licStream))
						{
							text = sr.ReadToEnd();
						}
					}
				}
			}
			catch
			{
				text = @"{\rtf License text not found}";
			}

			return text;
		}

		public override string ProductName
		{
			get { return Product + " Viewer for Reporting Services"; }
		}

		public override string BuyLink
		{
			get { return SLBuyNowLink; }
		}
	}
}
