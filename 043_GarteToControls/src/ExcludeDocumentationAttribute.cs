/*
 * Declares an empty marker attribute whose own declaration carries it.
 */
using System;

namespace GarteTo.Controls
{
	[ExcludeDocumentation]
	class ExcludeDocumentationAttribute : Attribute
	{
	}
}
