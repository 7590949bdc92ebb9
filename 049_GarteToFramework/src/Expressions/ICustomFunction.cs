/*
 * Extends IFunction with a custom description and the number of parameters the function takes.
 */
namespace GarteTo.Framework.Expressions
{
	public interface ICustomFunction : IFunction
	{
        string CustomDescription { get; }

		int QuantityParameters { get; }
	}
}
