// Stand-in for Visual Studio designer's Microsoft.Windows.Design.ToolboxBrowsableAttribute: whether the
// designer's toolbox lists a control.
using System;

namespace Microsoft.Windows.Design
{
	/// <summary>
	/// Whether the toolbox lists the control.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ToolboxBrowsableAttribute : Attribute
	{
		public ToolboxBrowsableAttribute(bool browsable)
		{
			Browsable = browsable;
		}

		public bool Browsable { get; private set; }
	}
}
