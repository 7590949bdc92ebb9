/*
 * Same values as Direction, but without data-contract attributes.
 */
namespace GarteTo.Reporting.Silverlight.Server
{
    public enum SearchDirection
	{
		Forward = 0,
        Backward = 1
	}
}
