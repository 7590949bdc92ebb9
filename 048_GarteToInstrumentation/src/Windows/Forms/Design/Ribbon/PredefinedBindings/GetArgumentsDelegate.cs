/*
 * Delegate type that takes a model Element and returns an object array.
 */
using GarteTo.Instrumentation.Model;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.PredefinedBindings {
	public delegate object[] GetArgumentsDelegate(Element element);
}
