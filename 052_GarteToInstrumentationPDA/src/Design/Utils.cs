/*
 * Finds a public type by its simple name in an assembly, ignoring the namespace and returning the
 * first match or null.
 */
using System;
using System.Reflection;

namespace GarteTo.InstrumentationPDA.Design
{
	/// <summary>
	/// Standart utilities
	/// </summary>
	internal class Utils
	{
		public static Type GetTypeByName(Type type, string name)
		{
			return GetTypeByName(type.Assembly, name);
		}

		public static Type GetTypeByName(Assembly assembly, string name)
		{
			foreach (var t in assembly.GetExportedTypes())
			{
				if (t.Name == name)
				{
					return t;
				}
			}
			return null;
		}
	}
}
