/*
 * Holds a pair of strings as public fields; in a default instance both are null.
 */
namespace GarteTo.Framework.Utilities
{
	public struct TwoPartsText
	{
		public string Part1;
        public string Part2;
	}
}
