namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.PredefinedBindings
{
	/// <summary>
	/// A set of predefined binding templates of an element (<see cref="IPredefinedBindingsManager"/>).
	/// The element bindings that the templates fill are in no part of this repository, so it has
	/// no members yet.
	/// </summary>
	public class TemplateSet
	{
	}
}
