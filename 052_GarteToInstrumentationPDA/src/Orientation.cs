/*
 * Names two orientations, with Vertical as 0 and Horizontal as 1.
 */
namespace GarteTo.InstrumentationPDA
{
	public enum Orientation
	{
		Vertical = 0,
		Horizontal = 1
	}
}
