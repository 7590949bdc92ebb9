/*
 * Two layout choices for a control: vertical or horizontal.
 */
namespace GarteTo.InstrumentationPDA
{
	public enum Orientation {
		Vertical = 0,
		Horizontal = 1
	}
}
