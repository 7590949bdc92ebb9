using System;

namespace GarteTo.Framework
{
	/// <summary>
	/// Marks a type or member that the product documentation leaves out.
	/// </summary>
	[ExcludeDocumentation]
	public class ExcludeDocumentationAttribute : Attribute
	{
	}
}
