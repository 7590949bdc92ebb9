/*
 * Declares a single FixObject hook that serialization code can call on an object.
 */
namespace GarteTo.Framework.Serialization
{
	public interface IFixable
	{
		void FixObject();
	}
}
