/*
 * Names the two coordinate axes, with X as 0 and Y as 1.
 */
namespace GarteTo.InstrumentationPDA.Mathematics
{
	public enum Direction
	{
		X = 0,
		Y = 1
	}
}
