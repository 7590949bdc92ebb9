namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.PredefinedBindings
{
	/// <summary>
	/// A predefined binding template with the binding it makes on an element
	/// (<see cref="IPredefinedBindingsManager"/>). The element bindings are in no part of this
	/// repository, so it has no members yet.
	/// </summary>
	public class TemplateBindingPair
	{
	}
}
