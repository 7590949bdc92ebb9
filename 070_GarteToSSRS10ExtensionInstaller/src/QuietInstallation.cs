/*
 * Installs or uninstalls without UI for the instance whose InstanceName equals the given name
 * exactly, case included. Watcher and InventoryWatcher must be set first. InstallMode is not read.
 * Only the in-memory inventory changes, and saving or deleting the file is left to the caller.
 */
namespace GarteTo.SSRS10Extension.Installer
{
	public class QuietInstallation
	{
		public QuietInstallation()
		{
		}

		public InstallModeEnum InstallMode { get; set; }

		public RsWatcher Watcher { get; set; }

		public InventoryWatcher InventoryWatcher { get; set; }

		public void Install(string instanceName)
		{
			InstallerHelper installerHelper = new InstallerHelper(InventoryWatcher.AssemblyPath);

			foreach (RsItem item in Watcher.RsItems)
			{
				if (item.InstanceName.Equals(instanceName))
				{
					if(!item.IsExtensionInstalled || item.InstallStatus == ExtensionStatusEnum.Corrupted)
					{
						if (installerHelper.Install(item))
						{
							InventoryWatcher.SetInstallFlag(item);
							// The loop stops after the first success; a failed attempt keeps
							// scanning for another item with the same name.
							break;
						}
					}
				}
			}
		}

		public void UnInstall(string instanceName)
		{
			InstallerHelper installerHelper = new InstallerHelper(InventoryWatcher.AssemblyPath);

			foreach (RsItem item in Watcher.RsItems)
			{
				if (item.InstanceName.Equals(instanceName))
				{
					if (item.IsExtensionInstalled)
					{
						if (installerHelper.Uninstall(item))
						{
							// The flag is set only when InstallerHelper reports that files and
							// config were handled without an exception.
							InventoryWatcher.SetUninstallFlag(item);
							break;
						}
					}
				}
			}
		}
	}
}
