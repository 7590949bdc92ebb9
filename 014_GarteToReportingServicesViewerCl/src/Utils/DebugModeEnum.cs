/*
 * Two debug modes: Full is zero and so the default value, Simple is one.
 */
namespace GarteTo.ReportingServices.Viewer.Client.Utils
{
	public enum DebugModeEnum
	{
		Full = 0,
		Simple
	}
}
