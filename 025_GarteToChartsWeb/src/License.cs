/*
 * Supplies the license provider and license holder used by the web viewers. The holder reads the
 * license agreement text from an embedded resource on first access. It also returns a fixed
 * product name and a fixed purchase address.
 */
using System.ComponentModel;
using System.IO;

using GarteTo.Framework;
using GarteTo.Framework.Licensing;

namespace GarteTo.Charts.Web 
{
	[ExcludeDocumentation]
	public class ChartWebLicenseProvider : GarteToLicenseProvider
	{
		public ChartWebLicenseProvider() 
		{
		}
	}

	[ExcludeDocumentation]
	public class ChartWebLicenseHolder : LicenseHolder
	{
		/// <summary>
		/// An empty string means "not loaded yet", so an empty resource would be read again on
		/// every access.
		/// </summary>
		private string LicenseText = string.Empty;

		public ChartWebLicenseHolder() 
		{
		}

		public override string LicenseAgreement 
		{
			get 
			{
				if (LicenseText == string.Empty) 
				{
					// The resource is looked up in this type's namespace. Its absence raises an
					// exception instead of returning empty text.
					using (Stream stream = typeof(ChartWebLicenseHolder).Assembly.GetManifestResourceStream(typeof(ChartWebLicenseHolder), "License.rtf")) 
					{
						if (stream == null)
							throw new System.NullReferenceException("License.rtf is missing.");

						using (StreamReader reader = new StreamReader(stream)) 
						{
							LicenseText = reader.ReadToEnd();
						}
					}
				}
				
				return LicenseText;
			}
		}

		public override string ProductName 
		{
			get 
			{
				return "SharpShooter Charts";
			}
		}

		public override string BuyLink
		{
			get
			{
				return "http://garteto.com/Product.aspx?lang=en&pid=42&tid=chartpricelist";
			}
		}
	}
}
