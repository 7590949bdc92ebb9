namespace GarteTo.Instrumentation.Model
{
	/// <summary>
	/// A limit of a slider (<see cref="ISlider"/>), given as a constant, a percent or automatically
	/// (<see cref="SmartValueKind"/>). The sliders and scales that read it are in no part of this
	/// repository, so it has no members yet.
	/// </summary>
	public class SmartValue
	{
	}
}
