/*
 * Resolves types by name and searches the loaded assemblies using reflection. FindType rewrites
 * the name, checks a static cache, and tries Type.GetType and then each assembly loaded in the
 * current AppDomain. If that fails, it renames certain generic collection names to wrapper type
 * names and retries. CastType converts values by direct assignment, a TypeConverter or
 * IConvertible, and accepts a result only if it is assignable to the target type. GetAllDerived
 * and FillAllDerived collect the classes whose base chain contains a given class, and
 * GetAllReferencedAssemblies gathers assembly references without duplicates.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;

using GarteTo.Framework.Logging;

namespace GarteTo.Framework.Utilities
{
    /// <summary>
    /// This is a utility class which provides services for work with a reflection
    /// </summary>
    [ExcludeDocumentation]
    public sealed class TypeUtilities
    {
        /// <summary>
        /// Cache from the rewritten type name to the resolved Type, shared by all threads. Only
        /// non-null results are stored, so failed lookups are repeated on every call. Additions
        /// happen under a lock on SyncRoot.
        /// </summary>
        private static Hashtable typesList = new Hashtable();
        private TypeUtilities()
        {
        }

        /// <summary>
        /// Type.GetType handles assembly-qualified names and types in the calling assembly or the
        /// core library. Other names fall through to each loaded assembly in turn, and the first
        /// match wins.
        /// </summary>
        private static Type FindTypeInternal(string typeName)
        {
            Type rawType = System.Type.GetType(typeName);
            if (rawType == null)
            {
                Assembly[] asmlys = AppDomain.CurrentDomain.GetAssemblies();
                foreach (Assembly asm in asmlys)
                {
                    rawType = asm.GetType(typeName);
                    if (rawType != null)
                    {
                        return rawType;
                    }
                }
            }
            return rawType;
        }

        /// <summary>
        /// Loads specified assembly
        /// </summary>
        /// <param name="name">Assembly full name</param>
        /// <returns>Assembly with specified name or null</returns>
        public static Assembly GetLoadedAssembley(string name)
        {
            // Compares only the simple name, so name must not include a version or culture.
            // Returns the first match in load order, or null.
            Assembly[] assemblys = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in assemblys)
            {
                if (assembly.GetName().Name == name)
                {
                    return assembly;
                }
            }
            return null;
        }

        /// <summary>
        /// Search a Type class by name
        /// </summary>
        /// <param name="typeName">Name of the type to get class for</param>
        /// <returns>app domain wide existing type class</returns>
        public static Type FindType(string typeName)
        {
            // Maps the legacy namespace
            if (typeName != null)
            {
                // Replaces every occurrence of the substring anywhere in the name, including
                // inside generic type arguments.
                typeName = typeName.Replace("JalveVex", "GarteTo");
            }

            if ((typeName == null) || (typeName.Length == 0))
            {
                return null;
            }

            // The lookup uses the rewritten name, which is the same form used when the name is
            // stored below.
            if (typesList.ContainsKey(typeName))
            {
                return (Type)typesList[typeName];
            }

            Type result = null;
            try
            {
                result = FindTypeInternal(typeName);
                // When no type is found, a recognised generic collection name is replaced by a
                // wrapper type name and the lookup restarts. The replacement names match none of
                // the patterns, so this recursion goes at most one level deep.
                if (result == null)
                {
                    if (TryFixIncorrectName(ref typeName))
                    {
                        return FindType(typeName);
                    }
                }
            }
            catch (System.IO.FileLoadException)
            {
                // A FileLoadException raised while resolving gets the same renaming. If no pattern
                // matches, the exception is rethrown to the caller.
                if (TryFixIncorrectName(ref typeName))
                {
                    return FindType(typeName);
                }
                throw;
            }

            if (result != null)
            {
                // The check is repeated under the lock, so two threads that resolve the same name
                // at the same time do not both call Add, which throws on a duplicate key.
                lock (typesList.SyncRoot)
                {
                    if (!typesList.ContainsKey(typeName))
                    {
                        typesList.Add(typeName, result);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Matches the start of a closed generic type name and replaces the whole name with a
        /// non-generic wrapper type name. The Dictionary cases also require the second type
        /// argument to appear. Returns false and leaves typeName unchanged when nothing matches.
        /// </summary>
        private static bool TryFixIncorrectName(ref string typeName)
        {
            if (typeName.StartsWith("System.Collections.Generic.List`1[[System.String, mscorlib"))
            {
                typeName = "GarteTo.Reporting.DOM.Wrappers.StringList";
                return true;
            }
            if (typeName.StartsWith("System.Collections.Generic.List`1[[GarteTo.Framework.Drawing.Vector, GarteTo.Framework"))
            {
                typeName = "GarteTo.Reporting.DOM.Wrappers.VectorList";
                return true;
            }
            if (typeName.StartsWith("System.Collections.Generic.Dictionary`2[[System.String, mscorlib") &&
                typeName.Contains("],[System.Collections.Generic.List`1[[GarteTo.Framework.Drawing.Vector, GarteTo.Framework"))
            {
                typeName = "GarteTo.Reporting.DOM.Wrappers.StringVectorListDictionary";
                return true;
            }
            if (typeName.StartsWith("System.Collections.Generic.Dictionary`2[[System.Int32, mscorlib") &&
                typeName.Contains("],[GarteTo.Reporting.DOM.Wrappers.ContentParameters, GarteTo.Reporting"))
            {
                typeName = "GarteTo.Reporting.DOM.Wrappers.ContentParametersDictionary";
                return true;
            }
            return false;
        }

        private static bool IsCast(Type type, Type destinationType)
        {
            // True when type equals destinationType, derives from it, or is otherwise assignable
            // to it, which also covers an interface that type implements.
            return (type == destinationType) || (type.IsSubclassOf(destinationType)) || (destinationType.IsAssignableFrom(type));
        }

        /// <summary>
        /// Casts an object to another type
        /// </summary>
        /// <param name="value">Object to convert</param>
        /// <param name="destinationType">Type to convert items to</param>
        /// <returns>Converted object or null if cast is not available</returns>
        public static object CastType(object value, Type destinationType)
        {
            // Returns null both for a null input and for a failed conversion; the out overload
            // tells these two cases apart.
            object result;
            CastType(value, destinationType, out result);
            return result;
        }

        /// <summary>
        /// Casts an object to another type
        /// </summary>
        /// <param name="value">Object to convert</param>
        /// <param name="destinationType">Type to convert item to</param>
        /// <param name="result">Converted object or null</param>
        /// <returns>True if casting is successful, otherwise - false</returns>
        public static bool CastType(object value, Type destinationType, out object result)
        {
            // A null value is passed through with a true result whatever destinationType is, even
            // for a value type.
            result = null;
            if (value == null || IsCast(value.GetType(), destinationType))
            {
                result = value;
            }
            else
            {
                try
                {
                    object o = null;
                    // Tries three routes in order: the destination type's converter reading from
                    // the source type, then Convert.ChangeType for IConvertible values, then the
                    // source type's converter writing to the destination type. All use the
                    // invariant culture, so "1.5" becomes the double 1.5 regardless of the current
                    // culture.
                    TypeConverter converter = TypeDescriptor.GetConverter(destinationType);
                    if (converter != null && converter.CanConvertFrom(value.GetType()))
                    {
                        o = converter.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, value);
                    }
                    else
                        if (value is IConvertible)
                        {
                            o = Convert.ChangeType(value, destinationType, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            TypeConverter _converter = TypeDescriptor.GetConverter(value.GetType());
                            if (converter != null && _converter.CanConvertTo(destinationType))
                            {
                                o = _converter.ConvertTo(null, CultureInfo.InvariantCulture, value, destinationType);
                            }
                        }
                    // A conversion counts only if it produced a non-null result of an assignable
                    // type. For example, a converter that returns null gives false.
                    if (o != null && IsCast(o.GetType(), destinationType))
                    {
                        result = o;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // Any conversion exception is logged at info level, and the method returns
                    // false with result left null.
                    Logger.WriteInfo("Exception on CastType " + ex.ToString());
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Appends to types every type in assm whose base-class chain contains neededBaseType, not
        /// counting neededBaseType itself. When some types fail to load,
        /// ReflectionTypeLoadException.Types holds null entries for them, which are skipped, and
        /// each loader exception is logged.
        /// </summary>
        public static void FillAllDerived(Assembly assm, Type neededBaseType, List<Type> types)
        {
            Type[] assmTypes;
            try
            {
                assmTypes = assm.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                assmTypes = ex.Types;
                foreach (Exception loaderException in ex.LoaderExceptions)
                {
                    Logger.WriteWarning("Connot get assembly type information: " + loaderException.ToString());
                }
            }
            foreach (Type t in assmTypes)
            {
                if (t != null && ProcessType(neededBaseType, t))
                {
                    types.Add(t);
                }
            }
        }

        /// <summary>
        /// Scans only the assemblies loaded in the current AppDomain at the moment of the call,
        /// then copies the collected list into an array.
        /// </summary>
        public static Type[] GetAllDerived(Type neededBaseType)
        {
            List<Type> types = new List<Type>();
            Assembly[] allAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assm in allAssemblies)
            {
                FillAllDerived(assm, neededBaseType, types);
            }
            Type[] result = new Type[types.Count];
            for (int i = 0; i < types.Count; i++)
            {
                result[i] = types[i];
            }

            return result;
        }

        /// <summary>
        /// Walks up the chain of BaseType. For C : B : A with neededBaseType A, C's base is B, so
        /// the method recurses with B, and B's base is A, which gives true. It stops at object, and
        /// a null base (for interfaces or object itself) makes the next call return false.
        /// </summary>
        private static bool ProcessType(Type neededBaseType, Type type)
        {
            if (type == null)
            {
                return false;
            }

            Type baseType = type.BaseType;
            if (baseType == neededBaseType)
            {
                return true;
            }

            if (baseType == typeof(object))
            {
                // stop recursion!
                return false;
            }
            return ProcessType(neededBaseType, baseType);
        }

        /// <summary>
        /// Returns all referenced assemblies.
        /// </summary>
        /// <returns>Returns dictionary {full_assembly_name, AssemblyName}</returns>
        public static Dictionary<string, AssemblyName> GetAllReferencedAssemblies()
        {
            // Keyed by FullName, which includes the version, culture and public key token, so two
            // versions of one assembly give two entries. The first AssemblyName seen for each key
            // is kept. Only the direct references of already loaded assemblies are gathered.
            Dictionary<string, AssemblyName> referencedAssemblies = new Dictionary<string, AssemblyName>();
            Assembly[] asmlys = System.AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assm in asmlys)
            {
                AssemblyName[] names = assm.GetReferencedAssemblies();
                foreach (AssemblyName name in names)
                {
                    if (!referencedAssemblies.ContainsKey(name.FullName))
                    {
                        referencedAssemblies.Add(name.FullName, name);
                    }
                }
            }
            return referencedAssemblies;
        }
    }
}
