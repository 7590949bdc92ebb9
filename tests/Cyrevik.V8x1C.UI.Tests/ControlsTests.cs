using Cyrevik.V8x1C.Routines;
using Cyrevik.V8x1C.UI;
using Microsoft.Win32;
using Xunit;

namespace Cyrevik.V8x1C.UI.Tests
{
	public class ControlsTests
	{
		[Fact]
		public void VersionSelectOffersOnlyInstalledVersions()
		{
			using (VersionSelectControl control = new VersionSelectControl())
			{
				control.SetEnabledVersions(new V8Version[] { V8Version.V8_2, V8Version.V8_1 });
				// The order of the list does not decide the selection: 8.1 is chosen although 8.2
				// comes first.
				Assert.Equal(V8Version.V8_1, control.SelectedVersion);
				control.SelectedVersion = V8Version.V8_0;
				// A version that is not enabled leaves no selection rather than keeping the
				// previous one.
				Assert.Null(control.SelectedVersion);
			}
		}

		[Fact]
		public void ConnectionConfigKeepsFileAndBaseApartWhenTypeChanges()
		{
			using (ConnectionConfigControl control = new ConnectionConfigControl())
			{
				ConnectionSettings settings = new ConnectionSettings();
				settings.ConnectionType = ConnectionType.Server;
				settings.Server = "127.0.0.1";
				settings.Base = "demo";
				// File is filled in although the type is Server; File and Base must both survive
				// the round trip.
				settings.File = "/data/demo";
				control.ConnectionSettings = settings;

				ConnectionSettings read = control.ConnectionSettings;
				Assert.Equal(ConnectionType.Server, read.ConnectionType);
				Assert.Equal("demo", read.Base);
				Assert.Equal("/data/demo", read.File);
				Assert.Equal("127.0.0.1", read.Server);
			}
		}

		[Fact]
		public void LoginWindowRestoresSavedSettingsForInstalledVersionsOnly()
		{
			const string keyName = @"Software\Cyrevik\Cyrevik.V8x1C\Login";
			try
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName))
				{
					key.SetValue("Version", "V8_1");
					key.SetValue("ConnectionType", "Server");
					key.SetValue("Server", "srv1c");
					key.SetValue("Base", "demo");
					key.SetValue("UserName", "Администратор");
				}
				using (V8LoginWindow window = new V8LoginWindow())
				{
					window.LoadSettings();
					// 8.1 is not installed: only the 8.2 connector's stand-in stands beside the tests.
					Assert.Equal(V8Version.V8_2, window.SelectedVersion);
					ConnectionSettings settings = window.SelectedConnectionSettings;
					Assert.Equal(ConnectionType.Server, settings.ConnectionType);
					Assert.Equal("srv1c", settings.Server);
					Assert.Equal("demo", settings.Base);
					Assert.Equal("Администратор", settings.UserName);
					// SaveSettings writes the version actually selected, so the stored V8_1
					// becomes V8_2.
					window.SaveSettings();
				}
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName))
					Assert.Equal("V8_2", key.GetValue("Version"));
			}
			finally
			{
				// Passing false means no exception if the key is already gone; this runs even when
				// an assertion fails.
				Registry.CurrentUser.DeleteSubKeyTree(keyName, false);
			}
		}
	}
}
