/*
 * Three pointer shapes a control can draw: circle, line, triangle.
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
