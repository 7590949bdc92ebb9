using Cyrevik.V8x1C.Routines;
using Cyrevik.V8x1C.UI;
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
				Assert.Equal(V8Version.V8_1, control.SelectedVersion);
				control.SelectedVersion = V8Version.V8_0;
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
				settings.File = "/data/demo";
				control.ConnectionSettings = settings;

				ConnectionSettings read = control.ConnectionSettings;
				Assert.Equal(ConnectionType.Server, read.ConnectionType);
				Assert.Equal("demo", read.Base);
				Assert.Equal("/data/demo", read.File);
				Assert.Equal("127.0.0.1", read.Server);
			}
		}
	}
}
