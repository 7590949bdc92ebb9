namespace GarteTo.Framework.Serialization.Drawing
{
	/// <summary>
	/// The GarteTo.Framework.Serialization.Drawing namespace, which the framework's files and their callers import.
	/// </summary>
	[ExcludeDocumentation]
	internal static class NamespaceDoc
	{
	}
}
