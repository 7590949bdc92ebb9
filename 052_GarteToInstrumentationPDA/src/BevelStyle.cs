/*
 * Names ten bevel border styles as integer values from 0 to 9.
 */
namespace GarteTo.InstrumentationPDA
{
	public enum BevelStyle
	{
		None = 0,
		Flat = 1,
		Single = 2,
		Double = 3,
		Raised = 4,
		Lowered = 5,
		DoubleRaised = 6,
		DoubleLowered = 7,
		FrameRaised = 8,
		FrameLowered = 9
	}
}
