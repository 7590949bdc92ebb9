/*
 * Hooks the rendering extension's setup into the .NET installer pipeline: after a commit it
 * installs the extension into Reporting Services instances, and on uninstall it removes it. Both
 * paths first find instances in the registry through RsWatcher. They then load the inventory file
 * that sits beside the installer assembly and sync it with those instances. When the INSTANCENAME
 * parameter is set, a QuietInstallation acts on that one instance and reports to the event log.
 * Otherwise the install path shows a dialog, and the uninstall path loops over every detected
 * instance.
 */
namespace GarteTo.SSRS10Extension.Installer
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Configuration.Install;
	using System.Diagnostics;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// RunInstaller(true) lets installer tools find this class and call its overrides.
	/// </summary>
	[RunInstaller(true)]
	public class ExtInstaller : Installer
	{
		private const string EventLogEntryName = "GarteTo Rendering Extension 2008/2012";

		public override void Commit(IDictionary savedState)
		{
			base.Commit(savedState);

			RsWatcher rsWatcher = new RsWatcher();
			// The folder of the installer assembly is both where inventory.xml lives and where
			// InstallerHelper copies the extension assemblies from.
			InventoryWatcher inventoryWatcher = new InventoryWatcher(Path.GetDirectoryName(Context.Parameters["assemblypath"]));
			
			// Syncing first makes the inventory match what is on disk before anything changes.
			inventoryWatcher.Sync(rsWatcher.RsItems);

			if (!String.IsNullOrEmpty(Context.Parameters["INSTANCENAME"]))
			{
				QuietInstallation quitInstallation =
					new QuietInstallation
					{
						InstallMode = InstallModeEnum.Uninstall,
						Watcher = rsWatcher,
						InventoryWatcher = inventoryWatcher
					};
				quitInstallation.Install(Context.Parameters["INSTANCENAME"]);
				EventLog.WriteEntry(EventLogEntryName, "Installation successfully completed.\r\n\r\nYou have to restart SSRS to apply the changes.");
				// The inventory is saved only after the install attempt, so its flags show the
				// result.
				inventoryWatcher.Save();
				return;
			}
			InstallWindow installWindow =
				new InstallWindow
				{
					InstallMode = InstallModeEnum.Uninstall,
					Watcher = rsWatcher,
					InventoryWatcher = inventoryWatcher,
				};
			// ShowDialog blocks until the window closes, so Save sees every change made in the
			// dialog.
			installWindow.ShowDialog();
			inventoryWatcher.Save();
		}

		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);
			RsWatcher rsWatcher = new RsWatcher();
			InventoryWatcher inventoryWatcher = new InventoryWatcher(Path.GetDirectoryName(Context.Parameters["assemblypath"]));

			inventoryWatcher.Sync(rsWatcher.RsItems);

			if (!String.IsNullOrEmpty(Context.Parameters["INSTANCENAME"]))
			{
				QuietInstallation quitInstallation =
					new QuietInstallation
					{
						InstallMode = InstallModeEnum.Uninstall,
						Watcher = rsWatcher,
						InventoryWatcher = inventoryWatcher
					};
				quitInstallation.UnInstall(Context.Parameters["INSTANCENAME"]);
				// Removing the inventory file is the last step of uninstall, and it happens
				// whatever the per-instance result was.
				inventoryWatcher.Delete();
				EventLog.WriteEntry(EventLogEntryName, "Uninstall successfully completed.\r\n\r\nYou have to restart SSRS to apply the changes.");
				return;
			}

			InstallerHelper installerHelper = new InstallerHelper(inventoryWatcher.AssemblyPath);

			// Without an instance name, every detected instance is uninstalled with no prompt, and
			// the boolean results are not checked.
			foreach (RsItem rsItem in rsWatcher.RsItems)
			{
				installerHelper.Uninstall(rsItem);
			}
			inventoryWatcher.Delete();
			MessageBox.Show("Uninstall successfully completed.\r\n\r\nYou have to restart SSRS to apply the changes.");
		}
	}
}
