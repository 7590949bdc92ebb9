/*
 * Radians per degree; multiply a degree angle to get radians.
 */
namespace GarteTo.InstrumentationPDA.Mathematics
{
	public class Math2
	{
		public const decimal Degrees = 0.0174532925199433m;
	}
}
