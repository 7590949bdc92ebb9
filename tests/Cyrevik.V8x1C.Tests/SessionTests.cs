using System;
using System.ComponentModel;
using Cyrevik.V8x1C.DOM;
using Cyrevik.V8x1C.License;
using Cyrevik.V8x1C.Routines;
using Xunit;

namespace Cyrevik.V8x1C.Tests
{
	public class SessionTests
	{
		[Fact]
		public void AvailableVersionsAreThoseWhoseConnectorIsFound()
		{
			// Only the 8.2 connector (V82.COMConnector) stands beside the program.
			Assert.Equal(new V8Version[] { V8Version.V8_2 }, Session.GetAvailableVersions());
		}

		[Fact]
		public void SessionIsRefusedWithoutAValidLicenceKey()
		{
			ConnectionSettings settings = new ConnectionSettings();
			settings.File = "/data/DemoBase";
			settings.UserName = "Администратор";

			string publicKey, privateKey;
			SignVerificator.GenerateKeys(out publicKey, out privateKey);
			// This key is well formed but signed with a key pair made only for this test, so it
			// stands for a key from another issuer.
			string foreignKey = new SignVerificator(privateKey).SignAndCrypt(DateTime.Today.ToOADate().ToString());

			// LicenseKey is static, so it is restored even on failure to keep later tests
			// unaffected.
			string saved = Session.LicenseKey;
			try
			{
				foreach (string key in new string[] { string.Empty, "not a key", foreignKey })
				{
					Session.LicenseKey = key;
					Assert.Throws<LicenseException>(() => new Session(V8Version.V8_2, settings));
				}
			}
			finally
			{
				Session.LicenseKey = saved;
			}
		}
	}
}
