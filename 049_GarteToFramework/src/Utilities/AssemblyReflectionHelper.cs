using System;
using System.Reflection;

namespace GarteTo.Framework.Utilities
{
	/// <summary>
	/// Loads an assembly by name when it is asked for, so that a program runs without an optional
	/// provider (a database client) until a type of it is wanted.
	/// </summary>
	[ExcludeDocumentation]
	public class AssemblyReflectionHelper
	{
		private string assemblyName;
		private Assembly assembly;
		private Exception loadError;

		private AssemblyReflectionHelper(string assemblyName)
		{
			this.assemblyName = assemblyName;
		}

		/// <summary>
		/// Creates a helper for the assembly of the given (simple or full) name; nothing is loaded yet.
		/// </summary>
		public static AssemblyReflectionHelper Create(string assemblyName)
		{
			return new AssemblyReflectionHelper(assemblyName);
		}

		/// <summary>
		/// Loads the assembly; false when it cannot be found or loaded.
		/// </summary>
		public bool Load()
		{
			if (assembly == null)
			{
				try
				{
					assembly = Assembly.Load(assemblyName);
				}
				catch (Exception exception)
				{
					loadError = exception;
					// A framework assembly (System.Data.OracleClient) is found in the GAC by its
					// simple name only this way.
#pragma warning disable 618
					assembly = Assembly.LoadWithPartialName(assemblyName);
#pragma warning restore 618
				}
			}
			return assembly != null;
		}

		/// <summary>
		/// Gets a type of the loaded assembly; a failed load or a missing type throws.
		/// </summary>
		public Type GetTypeFromAssembly(string typeName)
		{
			if (!Load())
				throw new TypeLoadException(string.Format("Cannot load the assembly \"{0}\".", assemblyName), loadError);
			return assembly.GetType(typeName, true);
		}
	}
}
