namespace GarteTo.Framework.ComponentModel
{
	/// <summary>
	/// The GarteTo.Framework.ComponentModel namespace, which the framework's files and their callers import.
	/// </summary>
	[ExcludeDocumentation]
	internal static class NamespaceDoc
	{
	}
}
