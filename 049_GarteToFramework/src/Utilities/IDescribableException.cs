/*
 * Lets an exception describe itself, briefly or in detail depending on the flag.
 */
namespace GarteTo.Framework.Utilities
{
	public interface IDescribableException
	{
		string Describe(bool detailedInformation);
	}
}
