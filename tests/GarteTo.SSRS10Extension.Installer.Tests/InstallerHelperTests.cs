using System;
using System.IO;
using System.Xml;
using Xunit;

namespace GarteTo.SSRS10Extension.Installer.Tests
{
	/// <summary>
	/// The installer's work on a report server's folder. Finding the report servers (RsWatcher) reads the
	/// Windows registry through advapi32, which Mono has not: the tests give the instance as RsWatcher would.
	/// </summary>
	public class InstallerHelperTests
	{
		/// <summary>
		/// Each call builds a throwaway instance folder under a fresh GUID-named temp path, so
		/// tests never share files. It holds a render config with one extension and a policy file
		/// with two nested FirstMatchCodeGroup elements. The version string sets which assemblies
		/// Install writes.
		/// </summary>
		private static RsItem ReportServer(string version)
		{
			string sqlPath = Path.Combine(Path.GetTempPath(), "rs-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(sqlPath, "ReportServer", "bin"));
			File.WriteAllText(Path.Combine(sqlPath, "ReportServer", "rsreportserver.config"),
				"<Configuration><Extensions><Render><Extension Name=\"PDF\" Type=\"Pdf\" /></Render></Extensions></Configuration>");
			File.WriteAllText(Path.Combine(sqlPath, "ReportServer", "rssrvpolicy.config"),
				"<configuration><mscorlib><security><policy><PolicyLevel version=\"1\"><CodeGroup class=\"FirstMatchCodeGroup\" version=\"1\">"
				+ "<CodeGroup class=\"FirstMatchCodeGroup\" version=\"1\" /></CodeGroup></PolicyLevel></policy></security></mscorlib></configuration>");
			return new RsItem { InstanceName = "MSSQLSERVER", InstanceKey = "MSRS10_50.MSSQLSERVER", SqlPath = sqlPath, Version = new Version(version) };
		}

		/// <summary>
		/// The name, spelling included, must match the one Install writes, or every count here
		/// reads 0.
		/// </summary>
		private static int CodeGroups(RsItem item)
		{
			XmlDocument policy = new XmlDocument();
			policy.Load(Path.Combine(item.SqlPath, "ReportServer", "rssrvpolicy.config"));
			return policy.SelectNodes("//CodeGroup[@Name='GarteToExtensionGodeGroup']").Count;
		}

		[Fact]
		public void InstallPutsTheExtensionIntoAnR2ServerAndCheckInstallationFindsIt()
		{
			// A 10.50 server also gets the R2 assembly.
			RsItem item = ReportServer("10.50.1600.1");
			InstallerHelper.CheckInstallation(item);
			Assert.Equal(ExtensionStatusEnum.NotInstalled, item.InstallStatus);

			InstallerHelper helper = new InstallerHelper(AppDomain.CurrentDomain.BaseDirectory);
			Assert.True(helper.Install(item));
			string bin = Path.Combine(item.SqlPath, "ReportServer", "bin");
			Assert.True(File.Exists(Path.Combine(bin, "GarteTo.ReportingServices.XamlRendering.dll")));
			Assert.True(File.Exists(Path.Combine(bin, "GarteTo.ReportingServices.XamlRendering.R2.dll")));
			Assert.True(File.Exists(Path.Combine(bin, "GarteTo.ReportingServices.Viewer.ExtensionLink.dll")));
			XmlDocument config = new XmlDocument();
			config.Load(Path.Combine(item.SqlPath, "ReportServer", "rsreportserver.config"));
			XmlElement extension = (XmlElement)config.SelectSingleNode("//Extensions/Render/Extension[@Name='XAML']");
			Assert.Equal("GarteTo.ReportingServices.XamlRendering.XamlRenderer,GarteTo.ReportingServices.XamlRendering", extension.GetAttribute("Type"));
			// This resolves only if the assembly named in the Type string can be loaded from the
			// test's folder, so the entry names a real type.
			Assert.NotNull(Type.GetType(extension.GetAttribute("Type")));
			// Two code groups for this 10.50 server; the 10.0 server in the next test gets one.
			Assert.Equal(2, CodeGroups(item));

			InstallerHelper.CheckInstallation(item);
			Assert.True(item.IsExtensionInstalled);
			Assert.Equal(ExtensionStatusEnum.Installed, item.InstallStatus);

			// A second install replaces the entries instead of adding more.
			Assert.True(helper.Install(item));
			Assert.Equal(2, CodeGroups(item));

			Assert.True(helper.Uninstall(item));
			Assert.False(File.Exists(Path.Combine(bin, "GarteTo.ReportingServices.XamlRendering.dll")));
			Assert.Equal(0, CodeGroups(item));
			InstallerHelper.CheckInstallation(item);
			Assert.Equal(ExtensionStatusEnum.NotInstalled, item.InstallStatus);
			Directory.Delete(item.SqlPath, true);
		}

		[Fact]
		public void AnExtensionWithoutItsCodeGroupIsCorrupted()
		{
			// On a 10.0 server there is no R2 assembly and one code group.
			RsItem item = ReportServer("10.0.1600.22");
			Assert.True(new InstallerHelper(AppDomain.CurrentDomain.BaseDirectory).Install(item));
			Assert.False(File.Exists(Path.Combine(item.SqlPath, "ReportServer", "bin", "GarteTo.ReportingServices.XamlRendering.R2.dll")));
			Assert.Equal(1, CodeGroups(item));

			string policy = Path.Combine(item.SqlPath, "ReportServer", "rssrvpolicy.config");
			// Renaming only the code group leaves the assemblies and the render entry in place. So
			// the extension still counts as installed but is reported Corrupted.
			File.WriteAllText(policy, File.ReadAllText(policy).Replace("GarteToExtensionGodeGroup", "Other"));
			InstallerHelper.CheckInstallation(item);
			Assert.True(item.IsExtensionInstalled);
			Assert.Equal(ExtensionStatusEnum.Corrupted, item.InstallStatus);
			Directory.Delete(item.SqlPath, true);
		}

		[Fact]
		public void AnInstallIsRecordedInANewInventory()
		{
			// A new inventory has no servers, so SetInstallFlag must add the entry itself for
			// Servers[0] to exist.
			InventoryRoot inventory = new InventoryRoot();
			inventory.SetInstallFlag(new RsItem { InstanceKey = "MSRS10_50.MSSQLSERVER", Version = new Version("10.50.1600.1") });
			Assert.True(inventory.Servers[0].IsInstalled);
		}
	}
}
