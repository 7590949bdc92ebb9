// Stand-in for the attributes of Script#'s core library that steer its C#-to-JavaScript compiler.
// Compiled as ordinary .NET code they have no effect, as they have none at run time in a browser.
namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// Keeps a member's name as written in the generated script.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
	public sealed class PreserveCaseAttribute : Attribute
	{
	}

	/// <summary>
	/// Emits a static class's members as members of the named script object ("" is the global one).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class MixinAttribute : Attribute
	{
		public MixinAttribute(string expression)
		{
		}
	}

	/// <summary>
	/// Emits a type without its namespace.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IgnoreNamespaceAttribute : Attribute
	{
	}

	/// <summary>
	/// Marks a type that some script outside the assembly implements; no script is emitted for it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ImportedAttribute : Attribute
	{
	}
}
