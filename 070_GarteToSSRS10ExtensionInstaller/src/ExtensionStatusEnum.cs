/*
 * The states that InstallerHelper gives an instance after checking its files and config.
 */
namespace GarteTo.SSRS10Extension.Installer
{
	public enum ExtensionStatusEnum
	{
		Installed = 0,
		Corrupted = 1,
		NotInstalled = 2
	}
}
