using System;

namespace GarteTo.Framework
{
	/// <summary>
	/// Marks a class whose public static Register method <see cref="Initializator"/> calls.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	[ExcludeDocumentation]
	public class NeedRegisterAttribute : Attribute
	{
	}
}
