using GarteTo.Examples.RSS.Core.TreeStructure;

namespace GarteTo.Examples.RSS.Core
{
	/// <summary>
	/// Implemented by a samples library: gives the samples center the folder of samples it adds to
	/// the catalogue.
	/// </summary>
	public interface ISamplesCenterAdditionManager
	{
		/// <summary>
		/// Returns the library's samples as a folder of items.
		/// </summary>
		Folder GetTreeStructure();
	}
}
