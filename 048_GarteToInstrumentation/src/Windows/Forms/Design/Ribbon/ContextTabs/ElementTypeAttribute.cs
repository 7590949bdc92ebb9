using System;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs
{
	/// <summary>
	/// Names the element type for which a context tab (<see cref="BaseTab"/>) is shown.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal class ElementTypeAttribute : Attribute
	{
		private Type elementType;

		public ElementTypeAttribute(Type elementType)
		{
			this.elementType = elementType;
		}

		public Type ElementType
		{
			get { return elementType; }
		}
	}
}
