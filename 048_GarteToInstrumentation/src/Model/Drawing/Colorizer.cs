namespace GarteTo.Instrumentation.Model.Drawing
{
	/// <summary>
	/// Colours a scale (<see cref="IScale.Colorizer"/>). The scales that use it are in no part of
	/// this repository, so it has no members yet.
	/// </summary>
	public class Colorizer
	{
	}
}
