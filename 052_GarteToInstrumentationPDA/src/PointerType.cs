/*
 * Names three pointer shapes, circle, line and triangle, numbered 0 to 2.
 */
namespace GarteTo.InstrumentationPDA
{
	public enum PointerType
	{
		Circle = 0,
		Line = 1,
		Triangle = 2
	}
}
