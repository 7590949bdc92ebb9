using System;
using System.ComponentModel;
using GarteTo.Framework.Licensing;
using Xunit;

namespace GarteTo.Framework.Tests
{
	/// <summary>
	/// This attribute makes LicenseManager.Validate ask GarteToLicenseProvider about this type.
	/// </summary>
	[LicenseProvider(typeof(GarteToLicenseProvider))]
	public class LicensedComponent
	{
	}

	public class LicensingTests
	{
		[Fact]
		public void WithoutAKeyTheComponentRunsAsATrial()
		{
			GarteToLicenseProvider provider = new GarteToLicenseProvider();
			// Without a key, GetLicense returns null rather than throwing.
			Assert.Null(provider.GetLicense(LicenseManager.CurrentContext, typeof(LicensedComponent), null, false));
			// The components catch this and run as a trial.
			Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(LicensedComponent), new LicensedComponent()));
			Assert.Throws<LicenseException>(() => GarteToLicenseProvider.ValidateLicense(null, typeof(LicensedComponent)));
		}

		[Fact]
		public void AnUnsignedKeyGivesNoLicence()
		{
			// The signature does not verify, so the key is refused even though it claims a full
			// licence.
			string key = "Product=Test\r\nName=Nobody\r\nLicenseType=FULL\r\nRunTimeSignature=AAAA";
			Assert.False(LicensingUtilities.CheckRunTimeLicenseKey(key));
			Assert.Throws<ArgumentException>(() => LicensingUtilities.ParseLicenseKey("no equals sign"));
		}
	}
}
