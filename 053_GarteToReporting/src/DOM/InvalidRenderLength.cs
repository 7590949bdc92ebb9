/*
 * Whether an invalid render length throws an exception or is ignored.
 */
namespace GarteTo.Reporting.DOM
{
	public enum InvalidRenderLength
	{
		ThrowException,
		Ignore
	}
}
