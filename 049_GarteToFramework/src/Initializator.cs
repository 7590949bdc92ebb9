/*
 * Runs static Register methods on types marked with NeedRegisterAttribute. InitializeAssembly
 * tolerates partial type loading and invokes each marked type's public static Register through
 * reflection with no arguments.
 */
using System;
using System.Reflection;
using GarteTo.Framework.Logging;

namespace GarteTo.Framework
{
	/// <summary>
	/// Initializator processes properties with NeedRegister attribute.
	/// </summary>
	/// <exclude/>
	public class Initializator
	{
		private Initializator()
		{
		}

		private static void ForceInitialize()
		{
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			foreach(Assembly a in assemblies)
				InitializeAssembly(a);
		}
		
		public static void InitializeAssembly(Assembly a)
		{
			Type[] types = null;
			try
			{
				types = a.GetTypes();
			}
			catch ( ReflectionTypeLoadException ex )
			{
				// Types that failed to load are null here and skipped below; each loader failure
				// is logged as a warning.
				types = ex.Types;
				
				foreach ( Exception ex1 in ex.LoaderExceptions )
					Logger.WriteWarning( "Cannot get assembly type information: " + ex1.ToString() );
			}
			
			foreach(Type t in types)
			{
				if (t == null)
					continue;
				object[] attrs = t.GetCustomAttributes(typeof(NeedRegisterAttribute), false);
				if (attrs.Length > 0)
				{
					MethodInfo me = t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static);
					if (me != null)
						me.Invoke(null, null);
				}
			}
		}
	}
}
