using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace SaveRegestry.Tests
{
	public class InstallTests
	{
		/// <summary>
		/// The designer assembly goes to the Designer subfolder and the other two go to the device
		/// folder.
		/// </summary>
		private static readonly string[] files = new string[] { "GarteTo.InstrumentationPDA.Design.dll", "GarteTo.InstrumentationPDA.dll", "GarteTo.InstrumentationPDA.xml" };

		[Fact]
		public void CopiesTheDesignerFileAndTheDeviceFilesUnderTheSdkRoot()
		{
			string root = Path.Combine(Path.GetTempPath(), "SaveRegestry" + Guid.NewGuid().ToString("N"));
			string source = Path.Combine(root, "src");
			string sdk = Path.Combine(root, "sdk") + Path.DirectorySeparatorChar;
			// The target folders are created up front, under the path that the registry value
			// below names.
			string device = Path.Combine(Path.Combine(sdk, "v1.0.5000"), "Windows CE");
			Directory.CreateDirectory(source);
			Directory.CreateDirectory(Path.Combine(device, "Designer"));
			foreach (string file in files)
				File.WriteAllText(Path.Combine(source, file), file);

			// Writing under HKLM needs administrator rights.
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\.NETCompactFramework"))
				key.SetValue("sdkInstallRoot", sdk);
			try
			{
				// Main is private and static. It is handed the source folder as its only argument.
				MethodInfo main = typeof(Install).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
				main.Invoke(null, new object[] { new string[] { source } });
			}
			finally
			{
				// The value is removed even when Main throws. The temp folder is deleted only once
				// every assertion has passed.
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\.NETCompactFramework"))
					key.DeleteValue("sdkInstallRoot");
			}

			Assert.Equal(files[0], File.ReadAllText(Path.Combine(Path.Combine(device, "Designer"), files[0])));
			Assert.Equal(files[1], File.ReadAllText(Path.Combine(device, files[1])));
			Assert.Equal(files[2], File.ReadAllText(Path.Combine(device, files[2])));
			// The designer assembly must not also be copied beside the device files.
			Assert.False(File.Exists(Path.Combine(device, files[0])));
			Directory.Delete(root, true);
		}
	}
}
