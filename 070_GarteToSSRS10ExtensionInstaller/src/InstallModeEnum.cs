/*
 * The operation an installer front end is asked to perform.
 */
namespace GarteTo.SSRS10Extension.Installer
{
	public enum InstallModeEnum
	{
		Install = 0,
		Uninstall = 1
	}
}
