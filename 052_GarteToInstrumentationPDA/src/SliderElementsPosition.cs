/*
 * Position flags: Both combines TopLeft and BottomRight into 3, and Internal is 4.
 */
namespace GarteTo.InstrumentationPDA
{
	public enum SliderElementsPosition
	{
		None = 0,
		TopLeft = 1,
		BottomRight = 2,
		Both = TopLeft | BottomRight,
		Internal = 4
	}
}
