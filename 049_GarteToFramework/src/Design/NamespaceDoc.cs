namespace GarteTo.Framework.Design
{
	/// <summary>
	/// The GarteTo.Framework.Design namespace, which the framework's files and their callers import.
	/// </summary>
	[ExcludeDocumentation]
	internal static class NamespaceDoc
	{
	}
}
