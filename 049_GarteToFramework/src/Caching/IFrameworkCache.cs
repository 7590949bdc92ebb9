/*
 * Declares a keyed object cache contract: add items, look them up by key, list keys or values, and
 * remove them by object, by key or all at once.
 */
namespace GarteTo.Framework.Caching
{
	public interface IFrameworkCache
	{
		void Add(string key, object cacheObject);
		object this[string key] { get; }
		bool ContainsKey (string key);
		object[] GetValues();
		string[] GetKeys();
		void Remove (object obj);
		void RemoveByKey (string key);
		void Clear ();
	}
}
