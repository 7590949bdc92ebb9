/*
 * Marks a component that reapplies localized text to itself when Localize is called.
 */
namespace GarteTo.Framework.Localization
{
	public interface ILocalize
	{
		void Localize();
	}
}
