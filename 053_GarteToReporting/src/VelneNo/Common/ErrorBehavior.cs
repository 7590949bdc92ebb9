/*
 * How errors are reported: as a message, as an exception, or not at all.
 */
namespace GarteTo.Reporting.VelneNo.Common
{
	public enum ErrorBehavior
	{
		Message,
		Exception,
		None
	}
}
