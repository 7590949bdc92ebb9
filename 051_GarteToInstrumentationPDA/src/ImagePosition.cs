/*
 * Placement modes Dial uses for its image: stretched, unscaled, or centred.
 */
namespace GarteTo.InstrumentationPDA
{
	public enum ImagePosition
	{
		Stretch = 0,
		Normal = 1,
		ControlCenter = 2,
		DialCenter = 3
	}
}
