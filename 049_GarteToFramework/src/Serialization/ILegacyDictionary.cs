/*
 * Declares a dictionary hook that tries to add a key-value pair and reports success as a bool.
 */
namespace GarteTo.Framework.Serialization
{
	public interface ILegacyDictionary
	{
		bool TryAddObject(object key, object value);
	}
}
