/*
 * Holds the factor that turns degree values into radians for trigonometry.
 */
namespace GarteTo.InstrumentationPDA.Mathematics
{
	public class Math2
	{
		public const decimal Degrees = 0.0174532925199433M;
	}
}
