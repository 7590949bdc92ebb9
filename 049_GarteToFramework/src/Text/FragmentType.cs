/*
 * Classifies text fragments by how line breaking may treat them.
 */
namespace GarteTo.Framework.Text
{
	internal enum FragmentType
	{
		CanBreak,
		NeverBreak,
		AlwaysBreak,
		WordsSplit
	}
}
