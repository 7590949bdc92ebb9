/*
 * Names the X and Y axes of a two-dimensional vector.
 */
namespace GarteTo.InstrumentationPDA.Mathematics
{
	public enum Direction
	{
		X = 0, Y = 1,
	}
}
