/*
 * Reads, writes, deletes and lists values in the current user's registry hive, below a fixed root
 * path held in regPath. Every method first walks regPath one segment at a time from
 * Registry.CurrentUser. It then splits the caller's backslash-separated name, treating all but the
 * last segment as subkeys and the last as the value name. SetValue creates missing subkeys along
 * the way, while GetValue, DeleteValue and GetKeys stop at the first missing one. Exceptions
 * raised inside the try blocks are logged as warnings rather than thrown, so callers see null, an
 * empty array or no effect.
 */
using System;
using Microsoft.Win32;

using GarteTo.Framework.Logging;

namespace GarteTo.Framework.Utilities
{
    /// <summary>
    /// Provides read and write access to windows registry
    /// </summary>
    [ExcludeDocumentation]
    public class RegistryAccessor
    {
        /// <summary>
        /// All members are static, so the class is never instantiated.
        /// </summary>
        private RegistryAccessor()
        {
        }

        /// <summary>
        ///Writes value to registry
        /// </summary>
        /// <param name="keyName">Registry key</param>
        /// <param name="value">Value to write</param>
        public static void SetValue(string keyName, object value)
        {
            // write a registry value
            try
            {
                // Opens each segment of regPath with write access and creates any that is absent,
                // so the root exists before the caller's path is handled.
                RegistryKey parentKey = Registry.CurrentUser;
                string[] path = regPath.Split(new Char[] { '\\' });
                for (int i = 0; i < path.Length; i++)
                {
                    RegistryKey tmpKey = parentKey.OpenSubKey(path[i], true);
                    if (tmpKey == null)
                    {
                        tmpKey = parentKey.CreateSubKey(path[i]);
                    }
                    parentKey = tmpKey;
                }

                // Leading and trailing backslashes are stripped, so "\A\B\" splits into "A" and
                // "B" rather than also producing empty segments.
                keyName = keyName.Trim(new Char[] { '\\' });
                path = keyName.Split(new Char[] { '\\' });
                // Stops one segment short of the end. For "Forms\Main\Size" the loop opens or
                // creates Forms and Main, and keyName ends as "Size", which becomes the value
                // name. With a single segment the loop does not run, and keyName itself is the
                // value name.
                for (int i = 0; i < path.Length-1; i++)
                {
                    RegistryKey tmpKey = parentKey.OpenSubKey(path[i], true);
                    if (tmpKey == null)
                    {
                        tmpKey = parentKey.CreateSubKey(path[i]);
                    }
                    parentKey = tmpKey;
                    keyName = path[i + 1];
                }
                // RegistryKey.SetValue picks the stored kind from the runtime type of value, so an
                // int is stored as a DWORD and a string as a string value.
                parentKey.SetValue(keyName, value);
            }
            catch (Exception ex)
            {
                Logger.WriteWarning("Cannot write to registry " + ex.ToString());
            }
        }

        /// <summary>
        /// Reads, returns value from registry
        /// </summary>
        /// <param name="keyName">Key to read from registry</param>
        /// <returns>Object; read from registry</returns>
        public static object GetValue(string keyName)
        {
            // Passes an empty subsection, so only regPath is walked before keyName.
            return GetValue("", keyName);
        }

        /// <summary>
        /// Returns null when keyName is blank or any key on the path is missing. Returns an empty
        /// string when the final key exists but has no value with that name.
        /// </summary>
        public static object GetValue(string subSectionName, string keyName)
        {
            // Opening the registry key
            object ret = null;
            // keyName must not be null, because Trim runs before the try block and a null would
            // throw to the caller.
            if (keyName.Trim().Length == 0)
            {
                return ret;
            }
            try
            {
                string actualPath = regPath;
                if (!String.IsNullOrEmpty(subSectionName))
                {
                    // subSectionName may itself contain backslashes, since it is split together
                    // with regPath below and each of its segments is opened in turn.
                    actualPath += '\\' + subSectionName;
                }
                RegistryKey parentKey = Registry.CurrentUser;
                string[] path = actualPath.Split(new Char[] { '\\' });
                // Opens keys read-only. A missing segment makes OpenSubKey return null, and the
                // next iteration then returns null. A missing last segment leaves parentKey null,
                // which a later null check handles.
                for (int i = 0; i < path.Length; i++)
                {
                    if (parentKey != null)
                    {
                        parentKey = parentKey.OpenSubKey(path[i]);
                    }
                    else
                    {
                        return ret;
                    }
                }
                keyName = keyName.Trim(new Char[] { '\\' });
                path = keyName.Split(new Char[] { '\\' });
                for (int i = 0; i < path.Length - 1; i++)
                {
                    // Unlike SetValue, a missing intermediate subkey ends the lookup with null
                    // instead of being created.
                    RegistryKey tmpKey = parentKey.OpenSubKey(path[i], true);
                    if (tmpKey != null)
                    {
                        parentKey = tmpKey;
                    }
                    else
                    {
                        return ret;
                    }
                    keyName = path[i + 1];
                }
                if (parentKey != null)
                {
                    // The String.Empty default separates "key found, value absent" from the null
                    // returned for missing keys.
                    ret = parentKey.GetValue(keyName, String.Empty);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteWarning("Cannot read from registry " + ex.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Follows the same path walk as GetValue, but opens the keys with write access so the
        /// value can be removed. Returns quietly when keyName is blank or a key on the path is
        /// missing.
        /// </summary>
        public static void DeleteValue(string keyName)
        {
            if (keyName.Trim().Length == 0)
            {
                return;
            }
            try
            {
                RegistryKey parentKey = Registry.CurrentUser;
                string[] path = regPath.Split(new Char[] { '\\' });
                for (int i = 0; i < path.Length; i++)
                {
                    if (parentKey != null)
                    {
                        parentKey = parentKey.OpenSubKey(path[i], true);
                    }
                    else
                    {
                        return;
                    }
                }

                keyName = keyName.Trim(new Char[] { '\\' });
                path = keyName.Split(new Char[] { '\\' });
                for (int i = 0; i < path.Length-1; i++)
                {
                    RegistryKey tmpKey = parentKey.OpenSubKey(path[i], true);
                    if (tmpKey != null)
                    {
                        parentKey = tmpKey;
                    }
                    else
                    {
                        return;
                    }
                    keyName = path[i + 1];
                }
                if (parentKey != null)
                {
                    // RegistryKey.DeleteValue throws when the named value does not exist; that
                    // exception is caught below and logged.
                    parentKey.DeleteValue(keyName);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteWarning("Cannot delete from registry " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns the names of the values (not of the subkeys) in the key reached from regPath
        /// plus pathName. A pathName segment that cannot be opened ends the walk early, so the
        /// names come from the deepest key reached. For example, "A\Missing" lists the values of A.
        /// </summary>
        public static string[] GetKeys(string pathName)
        {
            RegistryKey parentKey = Registry.CurrentUser;
            string[] path = regPath.Split(new Char[] { '\\' });

            try
            {
                for (int i = 0; i < path.Length; i++)
                {
                    if (parentKey == null)
                    {
                        break;
                    }
                    parentKey = parentKey.OpenSubKey(path[i]);
                }
                pathName = pathName.Trim(new Char[] { '\\' });
                path = pathName.Split(new Char[] { '\\' });
                for (int i = 0; i < path.Length; i++)
                {
                    RegistryKey tmpKey = parentKey.OpenSubKey(path[i], true);
                    if (tmpKey == null)
                    {
                        break;
                    }
                    parentKey = tmpKey;
                }
                if (parentKey != null)
                {
                    return parentKey.GetValueNames();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteWarning("Cannot get keys from registry " + ex.ToString());
            }
            return new string[0];
        }

        /// <summary>
        /// Passes an empty path, so only regPath and the empty segment it splits into are walked.
        /// </summary>
        public static string[] GetKeys()
        {
            return GetKeys(String.Empty);
        }

        /// <summary>
        /// Root path below HKEY_CURRENT_USER that every method opens before any path supplied by
        /// the caller.
        /// </summary>
        private static string regPath = @"Software\Alvolia Software";
    }
}
